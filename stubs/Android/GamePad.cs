// Stands in for MonoGame-Android's GamePad, which reports Android's back key as the Back button, once a press.
// On desktop the touch-screen stand-in sets Back when Escape is pressed; the game reads no other button.
namespace Microsoft.Xna.Framework.Input
{
    public static class GamePad
    {
        internal static bool Back;

        public static GamePadState GetState(PlayerIndex playerIndex)
        {
            Buttons buttons = Back ? Buttons.Back : 0;
            Back = false;
            return new GamePadState(Vector2.Zero, Vector2.Zero, 0, 0, buttons);
        }
    }
}
