// Stands in for MonoGame-Android's AndroidGameActivity and its static Game.Activity.
using Android.OS;

namespace Microsoft.Xna.Framework
{
    public class AndroidGameActivity : Android.App.Activity
    {
        internal static AndroidGameActivity Current;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Current = this;
        }
    }

    public static class GameActivityExtension
    {
        extension(Game)
        {
            public static AndroidGameActivity Activity => AndroidGameActivity.Current;
        }
    }
}
