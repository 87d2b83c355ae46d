/*
 * A single popup, created on first use of Instance, that sells one booster for a fixed number of
 * coins. Each ReInitialize drops the panel from 300 px above into place with an easeOutBack tween,
 * and taps are read only once it has settled. The upper button takes price coins, adds one to the
 * selected booster's count, saves both and closes the popup; with too few coins it plays a sound
 * and stays open. The lower button just closes it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using MonoGame.Extended.BitmapFonts;
using Shared;
using TweenEngine;
using TweenAccesors;

namespace Toy_Blast
{
    /// <summary>
    /// Popup over the level when a booster with none left is tapped: buys one with coins.
    /// </summary>
    class PowerAddScreen : GameScreen
    {
        private static PowerAddScreen _instance;

        public static PowerAddScreen Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new PowerAddScreen();
                }

                return _instance;
            }
        }

        // The price is not known from the game, so every booster costs the same.
        public const int price = 50;

        /// <summary>
        /// Index of the booster on offer; it picks the title in _power_titles, the count in
        /// MainPage._power_count and the icon at _assets[14 + index], so it must be a valid booster
        /// index before the popup is drawn.
        /// </summary>
        public int _selected_power;
        private TweenObject _tween;

        public PowerAddScreen()
        {
            myGestureType = GestureType.Tap;
        }

        public override void ReInitialize()
        {
            // A fresh tween on each opening, so the panel always slides in again from -300 instead
            // of keeping the last position.
            _tween = new TweenObject();
            _tween.Location = new Vector2(0, -300);
            _tween.Equation = TweenEquations.easeOutBack;
            Tween.to(_tween, (int)GamePlay.TweenObjectValues.POSITION_Y, 1f).target(0).ease(_tween.Equation).start(screenManager.tweenManager);

            base.ReInitialize();
        }

        public override void Update(GameTime gameTime)
        {
            while (TouchPanel.IsGestureAvailable)
            {
                gesture = TouchPanel.ReadGesture();

                // Taps are ignored while the panel is still sliding; the exact test relies on the
                // tween ending precisely at its target of 0.
                if (gesture.GestureType == GestureType.Tap && _tween.Location.Y == 0)
                {
                    // The hit box uses the button's resting spot (180, 350) and the button
                    // texture's size; it matches the drawn button because the tween offset is zero
                    // whenever taps count.
                    if (screenManager.checkPoints(new Rectangle(180, 350, GamePlay.Instance._assets[8].Width, GamePlay.Instance._assets[8].Height)))
                    {
                        if (MainPage.TotalCoins >= price)
                        {
                            MainPage.TotalCoins -= price;
                            MainPage._power_count[_selected_power]++;
                            MainPage.UpdateDatabaseInfo(_selected_power, MainPage._power_count[_selected_power], 2, MainPage.TotalCoins);
                            // break stops reading gestures once the popup is closed; any gestures
                            // still queued are left for the next screen.
                            screenManager.swapScreen();
                            break;
                        }
                        // Reached only when the coins are too few, since a purchase leaves the
                        // loop above.
                        AudioManager.PlaySound("wrong_piece");
                    }

                    if (screenManager.checkPoints(new Rectangle(180, 430, GamePlay.Instance._assets[8].Width, GamePlay.Instance._assets[8].Height)))
                    {
                        screenManager.swapScreen();
                        break;
                    }
                }
            }

            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            // Darkens the whole level behind the popup to 30% brightness.
            spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.7f);

            Texture2D panel = GamePlay.Instance.SpriteArray[(int)SpriteEnum.Bg_Popup];
            spriteBatch.Draw(panel, new Vector2(Device_Width / 2, Device_Height / 2) + _tween.Location, null, Color.White, 0f,
                new Vector2(panel.Width / 2, panel.Height / 2), 0.8f, SpriteEffects.None, 0f);

            spriteBatch.DrawString(Bitmap_Font, GamePlay.Instance._power_titles[_selected_power], new Vector2(180, 240) + _tween.Location, Color.DeepSkyBlue, 0, new Vector2(0, 0), 0.8f, SpriteEffects.None, 0);
            Texture2D icon = GamePlay.Instance._assets[14 + _selected_power];
            spriteBatch.Draw(icon, new Vector2(Device_Width / 2, 300) + _tween.Location, null, Color.White, 0f, new Vector2(icon.Width / 2, icon.Height / 2), 0.5f, SpriteEffects.None, 0f);

            // The buy button is dimmed while the coins are too few.
            Color buy = MainPage.TotalCoins >= price ? Color.White : Color.Gray;
            spriteBatch.Draw(GamePlay.Instance._assets[8], new Vector2(180, 350) + _tween.Location, buy);
            spriteBatch.Draw(GamePlay.Instance._assets[8], new Vector2(180, 430) + _tween.Location, Color.White);

            string text = "Buy 1      " + price;
            // The label is centred on the width of "Buy 1" alone at half scale, so the price hangs
            // to the right: with a 200 px button and "Buy 1" 80 px wide, x = 180 + (200 - 40) / 2
            // = 260.
            spriteBatch.DrawString(NEW_FONT, text, new Vector2(180 + (GamePlay.Instance._assets[8].Width - 0.5f * NEW_FONT.MeasureString("Buy 1").Width) / 2, 350 + 12) + _tween.Location, Color.White, 0, new Vector2(0, 0), 0.5f, SpriteEffects.None, 0);
            spriteBatch.DrawString(NEW_FONT, "Close", new Vector2(180 + (GamePlay.Instance._assets[8].Width - 0.5f * NEW_FONT.MeasureString("Close").Width) / 2, 430 + 12) + _tween.Location, Color.White, 0, new Vector2(0, 0), 0.5f, SpriteEffects.None, 0);

            // Coin counter as on the out-of-moves popup.
            spriteBatch.Draw(GamePlay.Instance._assets[2], new Vector2(10, 10), Color.White);
            // The coin counter is drawn without the tween offset, so it stays still while the
            // panel slides.
            spriteBatch.DrawString(Bitmap_Font, MainPage.TotalCoins + "", new Vector2(85, 32), ColorUpdate(255, 247, 214, 255), 0, new Vector2(0, 0), 0.75f, SpriteEffects.None, 0);

            base.Draw(gameTime);
        }
    }
}
