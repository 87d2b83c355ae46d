// Stands in for Xamarin.Android's Android.Content, Android.Content.PM and Android.Content.Res on desktop.
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content.PM;
using Android.Content.Res;

namespace Android.Content
{
    public class Context
    {
        public AssetManager Assets { get; } = new AssetManager();
        public PackageManager PackageManager { get; } = new PackageManager();

        public Context ApplicationContext
        {
            // Returns this object; Android returns the app's Application context, which is not the
            // activity.
            get { return this; }
        }

        public string PackageName
        {
            // Android takes the package name from the manifest; here it is the assembly's name.
            get { return GetType().Assembly.GetName().Name; }
        }

        public void StartActivity(Intent intent)
        {
            // Only prints the intent; Android starts the activity that handles it.
            Console.WriteLine("StartActivity: " + intent.Action + " " + intent.Data);
        }
    }

    public class Intent
    {
        public const string ActionView = "android.intent.action.VIEW";

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public string Action { get; }
        public Android.Net.Uri Data { get; }
    }

    public class DialogClickEventArgs : EventArgs
    {
    }

    public interface IDialogInterface
    {
    }

    public interface IDialogInterfaceOnCancelListener
    {
        void OnCancel(IDialogInterface dialog);
    }

    public interface IDialogInterfaceOnDismissListener
    {
        void OnDismiss(IDialogInterface dialog);
    }
}

namespace Android.Content.PM
{
    public enum LaunchMode
    {
        SingleInstance = 3
    }

    public enum ScreenOrientation
    {
        Portrait = 1
    }

    [Flags]
    public enum ConfigChanges
    {
        Keyboard = 0x10,
        KeyboardHidden = 0x20,
        Orientation = 0x80,
        ScreenSize = 0x400,
        FontScale = 0x40000000
    }

    public class ResolveInfo
    {
    }

    public class PackageManager
    {
        // A desktop browser handles http and https links, and the store link (market://) is taken as the store's app.
        public IList<ResolveInfo> QueryIntentActivities(Intent intent, int flags)
        {
            string link = intent.Data.ToString();
            if (link.StartsWith("http://") || link.StartsWith("https://") || link.StartsWith("market://"))
            {
                return new List<ResolveInfo> { new ResolveInfo() };
            }
            return new List<ResolveInfo>();
        }
    }
}

namespace Android.Content.Res
{
    public class AssetManager
    {
        // The APK's assets are the Assets folder beside the program; each call opens its own stream.
        public Stream Open(string fileName)
        {
            return new FileStream(Path.Combine(AppContext.BaseDirectory, "Assets", fileName), FileMode.Open, FileAccess.Read, FileShare.Read);
        }
    }

    public enum Orientation
    {
        Portrait = 1,
        Landscape = 2
    }

    public class Configuration
    {
        public Orientation Orientation { get; set; }
    }
}
