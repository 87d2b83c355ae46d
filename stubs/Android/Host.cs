// Stands in for Android's launcher: starts the activity marked MainLauncher and ends it when its window closes.
using System;
using System.Reflection;
using Android.App;

namespace Android
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            const BindingFlags Lifecycle = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DoNotWrapExceptions;
            foreach (Type type in typeof(Program).Assembly.GetTypes())
            {
                ActivityAttribute attribute = type.GetCustomAttribute<ActivityAttribute>();
                if (attribute != null && attribute.MainLauncher)
                {
                    object activity = Activator.CreateInstance(type);
                    // OnCreate runs the game; it returns when the window closes.
                    type.GetMethod("OnCreate", Lifecycle).Invoke(activity, Lifecycle, null, new object[] { null }, null);
                    type.GetMethod("OnPause", Lifecycle).Invoke(activity, Lifecycle, null, null, null);
                    type.GetMethod("OnDestroy", Lifecycle).Invoke(activity, Lifecycle, null, null, null);
                    return;
                }
            }
        }
    }
}
