/*
 * Draws a dimmed question with Yes and No buttons over the level and handles its taps. Initialize
 * places both buttons from the size of GamePlay's button texture, so GamePlay's assets must be
 * loaded first; Draw uses the same texture. Yes stops sounds and goes to LevelPage, No calls
 * swapScreen, and both stop reading gestures at once.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using MonoGame.Extended.BitmapFonts;
using Toy_Blast;

namespace Shared
{
    /// <summary>
    /// The popup the back key opens during a level: Yes leaves for the level map, No (or back
    /// again, through ScreenManager.onBackKey) closes it.
    /// </summary>
    public class MessageBox : GameScreen
    {
        const string Question = "Quit this level?";

        static MessageBox _instance;

        Rectangle _yesRect, _noRect;

        public static MessageBox Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new MessageBox();
                }
                return _instance;
            }
        }

        /// <summary>
        /// No ads show on this popup, and only taps are enabled while it is up.
        /// </summary>
        MessageBox()
        {
            isTopAdAvailable = false;
            isBottomAdAvailable = false;
            isServerAdAvailable = false;
            myGestureType = GestureType.Tap;
        }

        public override void Initialize()
        {
            Texture2D button = GamePlay.Instance._assets[8];
            // The buttons sit 20 pixels either side of the centre at y 450.
            _yesRect = new Rectangle(Device_Width / 2 - 20 - button.Width, 450, button.Width, button.Height);
            _noRect = new Rectangle(Device_Width / 2 + 20, 450, button.Width, button.Height);
            base.Initialize();
        }

        public override void Update(GameTime gameTime)
        {
            while (TouchPanel.IsGestureAvailable)
            {
                gesture = TouchPanel.ReadGesture();
                if (gesture.GestureType != GestureType.Tap)
                {
                    continue;
                }
                // Non-tap gestures are skipped. After Yes or No the loop breaks, so the rest of
                // this frame's gestures are left for whichever screen is current next.
                if (screenManager.checkPoints(_yesRect))
                {
                    AudioManager.PlaySound("click");
                    // Any playing sounds are stopped before moving to the level map.
                    AudioManager.StopSounds();
                    screenManager.setCurrentScreen(LevelPage.Instance);
                    break;
                }
                else if (screenManager.checkPoints(_noRect))
                {
                    AudioManager.PlaySound("click");
                    screenManager.swapScreen();
                    break;
                }
            }
            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            Texture2D panel = GamePlay.Instance.SpriteArray[(int)SpriteEnum.small_popup];
            // A full-screen blank texture at 70% black dims what lies behind the popup.
            spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.7f);
            spriteBatch.Draw(panel, new Vector2(Device_Width / 2, Device_Height / 2), null, Color.White, 0f, new Vector2(panel.Width / 2, panel.Height / 2), 0.8f, SpriteEffects.None, 0f);
            // The question is centred for the 0.8 text scale: x = (width - 0.8 × text width) / 2,
            // so a 400-wide text on a 720-wide screen starts at 200.
            spriteBatch.DrawString(Bitmap_Font, Question, new Vector2((Device_Width - 0.8f * Bitmap_Font.MeasureString(Question).Width) / 2, 360), Color.DeepSkyBlue, 0, new Vector2(0, 0), 0.8f, SpriteEffects.None, 0);
            DrawButton(_yesRect, "Yes");
            DrawButton(_noRect, "No");
            base.Draw(gameTime);
        }

        void DrawButton(Rectangle rect, string text)
        {
            spriteBatch.Draw(GamePlay.Instance._assets[8], rect, Color.White);
            // Same centring as the question, but at half scale: (rect width - 0.5 × text width) /
            // 2 from the left edge of the button.
            spriteBatch.DrawString(NEW_FONT, text, new Vector2(rect.X + (rect.Width - 0.5f * NEW_FONT.MeasureString(text).Width) / 2, rect.Y + (rect.Height - 0.5f * NEW_FONT.MeasureString(text).Height) / 2), Color.White, 0, new Vector2(0, 0), 0.5f, SpriteEffects.None, 0);
        }
    }
}
