// Stands in for Xamarin.Android's Android.App (Activity, AlertDialog, ActivityAttribute, Result) on desktop.
using System;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Microsoft.Xna.Framework.Input;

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
        // The dialog on screen. Desktop draws none: it is answered from the game window's keys (TouchScreen).
        private static volatile Builder shown;

        public class Builder
        {
            private string title;
            private string positive;
            private string negative;
            private EventHandler<DialogClickEventArgs> onPositive;
            private EventHandler<DialogClickEventArgs> onNegative;
            private bool cancelable = true;
            private IDialogInterfaceOnCancelListener onCancel;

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
                onPositive = handler;
                return this;
            }

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                negative = text;
                onNegative = handler;
                return this;
            }

            public Builder SetCancelable(bool cancelable)
            {
                this.cancelable = cancelable;
                return this;
            }

            public Builder SetOnCancelListener(IDialogInterfaceOnCancelListener listener)
            {
                onCancel = listener;
                return this;
            }

            // Writes the title and the key that picks each button.
            public void Show()
            {
                Console.WriteLine("AlertDialog: " + title + " [Y: " + positive + "] [N: " + negative + "]" + (cancelable ? " [Escape: cancel]" : ""));
                shown = this;
            }

            // A shown dialog takes every key, as it is modal: Y and N pick its buttons, back (Escape) cancels it if it
            // may be cancelled. The handler runs on the calling (game) thread. False when no dialog is shown.
            internal static bool Answer(Keys key)
            {
                Builder dialog = shown;
                if (dialog == null)
                {
                    return false;
                }
                EventHandler<DialogClickEventArgs> handler = key == Keys.Y ? dialog.onPositive : key == Keys.N ? dialog.onNegative : null;
                if (handler != null)
                {
                    shown = null;
                    handler(null, new DialogClickEventArgs());
                }
                else if (key == Keys.Escape && dialog.cancelable)
                {
                    shown = null;
                    dialog.onCancel?.OnCancel(null);
                }
                return true;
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
