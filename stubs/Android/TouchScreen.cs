// Stands in for the Android touch screen and keys: the left mouse button is one finger on TouchPanel, Escape is
// the back key, and a shown dialog takes the keys that answer it.
using System.Reflection;
using Android.App;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace Android
{
    public class TouchScreen : GameComponent
    {
        // DesktopGL only feeds Mouse; TouchPanel takes events through this internal method.
        private static readonly MethodInfo addEvent = typeof(TouchPanel).GetMethod("AddEvent", BindingFlags.Static | BindingFlags.NonPublic,
            new[] { typeof(int), typeof(TouchLocationState), typeof(Vector2) });

        private bool down;
        private Vector2 last;
        private KeyboardState lastKeys;

        public TouchScreen(Game game) : base(game)
        {
            // Before the game's own components, so a touch is seen in the same frame.
            UpdateOrder = int.MinValue;
        }

        internal static void AddToRunningGame()
        {
            Game game = (Game)typeof(Game).GetProperty("Instance", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            game.Components.Add(new TouchScreen(game));
        }

        public override void Update(GameTime gameTime)
        {
            MouseState mouse = Mouse.GetState();
            Feed(mouse.LeftButton == ButtonState.Pressed, new Vector2(mouse.X, mouse.Y));
            Feed(Keyboard.GetState());
        }

        // Keys count once a press. Back reaches the game as MonoGame-Android reports it: the GamePad's Back button.
        public void Feed(KeyboardState keys)
        {
            foreach (Keys key in keys.GetPressedKeys())
            {
                if (lastKeys.IsKeyUp(key) && !AlertDialog.Builder.Answer(key) && key == Keys.Escape)
                {
                    GamePad.Back = true;
                }
            }
            lastKeys = keys;
        }

        // One finger: pressed, moved while held, released; position in window pixels.
        public void Feed(bool pressed, Vector2 position)
        {
            if (pressed && !down)
            {
                addEvent.Invoke(null, new object[] { 0, TouchLocationState.Pressed, position });
            }
            else if (pressed && position != last)
            {
                addEvent.Invoke(null, new object[] { 0, TouchLocationState.Moved, position });
            }
            else if (!pressed && down)
            {
                addEvent.Invoke(null, new object[] { 0, TouchLocationState.Released, position });
            }
            down = pressed;
            last = position;
        }
    }
}
