// Stands in for the small Xamarin.Android parts: Android.OS.Bundle, Android.Runtime, Android.Net.Uri,
// Java.Lang.Object and the namespaces the game only imports.
using System;

namespace Android.OS
{
    public class Bundle
    {
    }
}

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public class GeneratedEnumAttribute : Attribute
    {
    }
}

namespace Android.Net
{
    public class Uri
    {
        private readonly string text;

        private Uri(string text)
        {
            this.text = text;
        }

        public static Uri Parse(string uriString)
        {
            return new Uri(uriString);
        }

        public override string ToString()
        {
            return text;
        }
    }
}

namespace Java.Lang
{
    public class Object
    {
    }
}

namespace Android.Telephony
{
}

namespace Android.Media
{
}

namespace Xamarin.Android
{
}
