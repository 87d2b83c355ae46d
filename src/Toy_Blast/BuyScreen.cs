/*
 * Shows the out-of-moves popup as a lazily created singleton screen that slides in from above. It
 * offers two taps: pay 50 coins for five moves, or end the level. ReInitialize restarts the slide
 * each time the popup is shown, and Update ignores taps until the slide has landed at offset zero.
 * Either choice sets GamePlay flags and calls swapScreen to leave the popup.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using Shared;
using TweenEngine;
using TweenAccesors;
using MonoGame.Extended.BitmapFonts;
using Android.Gms.Ads;
using DBHelper;


namespace Toy_Blast
{
    class BuyScreen : GameScreen
    {
        /// <summary>
        /// Created on first access through Instance and reused afterwards.
        /// </summary>
        private static BuyScreen _instance;

        public static BuyScreen Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new BuyScreen();
                }

                return _instance;
            }
        }

        private TweenObject _tween;

        public BuyScreen()
        {
            myGestureType = GestureType.Tap;
        }

        public override void Initialize()
        {
            // Non-English text uses a smaller scale, 0.5 against 0.7.
            switch (ScreenManager.language)                         //language stuffs
            {
                case ScreenManager.Language.English:
                    Text_Scaling = 0.7f;
                    break;

                case ScreenManager.Language.NonEnglish:
                    Text_Scaling = 0.5f;
                    break;
            }

            base.Initialize();
        }

        public override void ReInitialize()
        {
            // A fresh tween object drops any leftover offset. The popup starts 300 px above its
            // place and eases down to offset 0 over 1 s.
            _tween = new TweenObject();
            _tween.Location = new Vector2(0, -300);
            _tween.Equation = TweenEquations.easeOutBack;
            Tween.to(_tween, (int)GamePlay.TweenObjectValues.POSITION_Y, 1f).target(0).ease(_tween.Equation).start(screenManager.tweenManager);

            base.ReInitialize();
        }

        public override void LoadContent()
        {
            base.LoadContent();
        }

        public override void Update(GameTime gameTime)
        {

            while (TouchPanel.IsGestureAvailable)
            {
                gesture = TouchPanel.ReadGesture();

                // The exact comparison with 0 means taps are handled only after the slide has
                // fully ended.
                if (gesture.GestureType == GestureType.Tap && _tween.Location.Y == 0)
                {
                    // End Level button, in the lower button row at y 430.
                    if (screenManager.checkPoints(new Vector2(180, 430), GamePlay.Instance._assets[8].Width, GamePlay.Instance._assets[8].Height))
                    {
                        GamePlay.Instance.canGoFurther = true;
                        screenManager.swapScreen();
                        // break leaves the while loop, so any further queued gestures stay unread
                        // until the next Update.
                        break;
                    }


                    // Play On button at y 350. It sets moves to 5 and takes 50 off the coin total.
                    if (screenManager.checkPoints(new Rectangle(180, 350, GamePlay.Instance._assets[8].Width, GamePlay.Instance._assets[8].Height)))
                    {
                        GamePlay.moves = 5;
                        MainPage.TotalCoins -= 50;
                        // Passes power slot 5 and the new coin total to the database write.
                        UpdateDatabaseInfo(5, (MainPage.TotalCoins));
                        GamePlay.is_user_rewarded = true;
                        GamePlay.Instance.canDetectTouch = true;
                        GamePlay.Instance.panda_game.Initialize();
                        screenManager.swapScreen();
                    }
                }
            }

            base.Update(gameTime);
        }

        private void UpdateDatabaseInfo(int power, int updatedValue)
        {
            // Any database failure is swallowed, so the in-memory coin total stays reduced even if
            // nothing is stored.
            try
            {
                DatabaseHelperClass databaseHelperClass = new DatabaseHelperClass();
                databaseHelperClass.UpdatePowerInfo(power, 2, updatedValue + "", MainPage.TotalCoins + "");
            }
            catch { }
        }

        public override void Draw(GameTime gameTime)
        {
            // A 70% black overlay dims the game beneath the popup.
            spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.7f);

            spriteBatch.Draw(
                    GamePlay.Instance.SpriteArray[(int)SpriteEnum.Bg_Popup],
                    new Vector2(Device_Width / 2, Device_Height / 2) + _tween.Location,
                    null,
                    Color.White,
                    0f,
                    new Vector2(GamePlay.Instance.SpriteArray[(int)SpriteEnum.Bg_Popup].Width / 2, GamePlay.Instance.SpriteArray[(int)SpriteEnum.Bg_Popup].Height / 2),
                    0.8f,
                    SpriteEffects.None,
                    0f);

            spriteBatch.DrawString(Bitmap_Font, "OUT OF MOVES", new Vector2(180, 300) + _tween.Location, Color.DeepSkyBlue, 0, new Vector2(0, 0), 0.8f, SpriteEffects.None, 0);

            //Button
            for (int i = 0; i < 2; i++)
            {
                // Buttons are drawn at y 350 and 430, matching the hit areas in Update.
                spriteBatch.Draw(GamePlay.Instance._assets[8], new Vector2(180, 350 + i * 80) + _tween.Location, Color.White);
            }

            // Labels drawn at scale 0.5 are centred by halving the space left beside the scaled
            // text. "Play On      50" is centred on the width of "Play On" alone, so the "50"
            // extends to the right.
            spriteBatch.DrawString(NEW_FONT, "Play On      50", new Vector2(180 + (GamePlay.Instance._assets[8].Width - 0.5f * NEW_FONT.MeasureString("Play On").Width) / 2, 350 + 12) + _tween.Location, Color.White, 0, new Vector2(0, 0), 0.5f, SpriteEffects.None, 0);
            spriteBatch.DrawString(NEW_FONT, "End Level", new Vector2(180 + (GamePlay.Instance._assets[8].Width - 0.5f * NEW_FONT.MeasureString("End Level").Width) / 2, 430 + 12) + _tween.Location, Color.White, 0, new Vector2(0, 0), 0.5f, SpriteEffects.None, 0);

            //Coin
            spriteBatch.Draw(GamePlay.Instance._assets[2], new Vector2(10, 10), Color.White);
            // The coin counter has no tween offset, so it stays fixed while the popup slides.
            spriteBatch.DrawString(Bitmap_Font, MainPage.TotalCoins + "",
                new Vector2(85, 32),
                ColorUpdate(255, 247, 214, 255), 0, new Vector2(0, 0), 0.75f, SpriteEffects.None, 0);

            //2k18
            spriteBatch.Draw(GamePlay.Instance._assets[3], new Vector2(435, 380) + _tween.Location, null, Color.White, 0f,
                new Vector2(GamePlay.Instance._assets[3].Width / 2,
                GamePlay.Instance._assets[3].Height / 2),
                0.7f,
                SpriteEffects.None,
                0f);

            base.Draw(gameTime);
        }
    }
}
