// Stands in for Xamarin.Android's Android.App (Activity, AlertDialog, ActivityAttribute, Result) on desktop.
using System;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;

namespace Android.App
{
    public class Activity : Context
    {
        public Window Window { get; } = new Window();

        // Desktop has no Android UI thread: the action runs at once on the calling thread.
        public void RunOnUiThread(Action action)
        {
            action();
        }

        // The game's view is its own window on desktop; adding the view starts the touch screen.
        public void SetContentView(View view)
        {
            TouchScreen.AddToRunningGame();
        }

        public void AddContentView(View view, ViewGroup.LayoutParams layoutParams)
        {
        }

        public bool MoveTaskToBack(bool nonRoot)
        {
            Console.WriteLine("MoveTaskToBack(" + nonRoot + ")");
            return true;
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }
    }

    public class AlertDialog
    {
        // Builds nothing visible: Show writes the dialog's title and buttons to the console.
        public class Builder
        {
            private string title;
            private string positive;
            private string negative;

            public Builder(Context context)
            {
            }

            public Builder SetTitle(string title)
            {
                this.title = title;
                return this;
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                positive = text;
                return this;
            }

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                negative = text;
                return this;
            }

            public Builder SetCancelable(bool cancelable)
            {
                return this;
            }

            public Builder SetOnCancelListener(IDialogInterfaceOnCancelListener listener)
            {
                return this;
            }

            public void Show()
            {
                Console.WriteLine("AlertDialog: " + title + " [" + positive + "] [" + negative + "]");
            }
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool AlwaysRetainTaskState { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
    }

    public enum Result
    {
        Canceled = 0,
        Ok = -1
    }
}
