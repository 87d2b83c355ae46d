/*
 * A modal rating prompt, held as one lazily created instance. ReInitialize places the panel 500
 * pixels up and starts a tween that brings it down. Update accepts no taps until that tween lands
 * exactly at zero, then either opens the review flow or simply closes the screen through
 * swapScreen. Draw renders the dimmed backdrop, the panel, the '#'-separated message lines and
 * both buttons, all shifted by the tween offset.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using System;
using Toy_Blast;
using TweenAccesors;
using TweenEngine;
using MonoGame.Extended.BitmapFonts;
using Shared;
using Shared.Helpers;

namespace Shared
{
    class RatePopUp : GameScreen
    {
        static RatePopUp _instance;


        TweenObject _tween;
        bool can_touch_detect = false;
        public static RatePopUp Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new RatePopUp();
                }
                return _instance;
            }
        }

        public override void Initialize()
        {
            _tween = new TweenObject();
            base.Initialize();
        }


        public RatePopUp()
        {
            myGestureType = GestureType.Tap;
        }
        public override void ReInitialize()
        {
            // Killing any running tween first stops an earlier animation from still driving a
            // reshown popup while the new one starts from -500.
            screenManager.tweenManager.killTarget(_tween);
            can_touch_detect = false;
            _tween.Location = new Vector2(0, -500);
            _tween.Equation = TweenEquations.easeOutBack;

            screenManager.UpdateTweenTarget(_tween, (int)GamePlay.TweenObjectValues.POSITION_Y, 1, 0);
            base.ReInitialize();
        }

        public override void Update(GameTime gameTime)
        {

            // Taps are ignored until the panel sits exactly at the origin. The tween is then
            // stopped, so later frames keep that resting position.
            if (!can_touch_detect && _tween.Location == new Vector2(0, 0))
            {
                can_touch_detect = true;
                screenManager.tweenManager.killTarget(_tween);
            }

            // Every queued gesture is read each frame, so taps made before the panel settles are
            // used up and dropped, not saved for later.
            while (TouchPanel.IsGestureAvailable)
            {
                gesture = TouchPanel.ReadGesture();
                if (gesture.GestureType == GestureType.Tap && can_touch_detect)
                {
                    // The rate button's hit box uses the same 15-pixel lift and tween offset as
                    // its drawing. The close box at (380, 240) has no offset. It still matches the
                    // drawn button because taps only count once the offset is zero.
                    if (screenManager.checkPoints(new Rectangle(190, 480 + (int)_tween.Location.Y - 15, GamePlay.Instance._assets[8].Width, GamePlay.Instance._assets[8].Height)))
                    {
                        screenManager.swapScreen();
                        FeedbackHelper.Default.Review();
                        break;
                    }
                    else if (screenManager.checkPoints(new Rectangle(380, 240, LevelPage.Instance._textures[10].Width, LevelPage.Instance._textures[10].Height)))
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
            spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.9f);

            int offsetY = 15;
            spriteBatch.Draw(GamePlay.Instance.SpriteArray[(int)SpriteEnum.small_popup], new Vector2(Device_Width / 2, Device_Height / 2) + _tween.Location, null, Color.White, 0f, new Vector2(GamePlay.Instance.SpriteArray[(int)SpriteEnum.small_popup].Width / 2, GamePlay.Instance.SpriteArray[(int)SpriteEnum.small_popup].Height / 2), 0.8f, 0, 0f);

            string[] lines = FeedbackHelper.Default.Message.Split('#');
            // Each line is centred in a 250-pixel band that starts at x = 170, drawn at 0.65
            // scale. A line measuring 200 becomes 130 wide, so it starts at x = 170 + 60 = 230.
            // Each line sits 28 pixels below the one before.
            for (int i = 0; i < lines.Length; i++)
                spriteBatch.DrawString(Bitmap_Font, lines[i], new Vector2(170 + (250 - Bitmap_Font.MeasureString(lines[i]).Width * 0.65f) / 2, 360 + (i * 28) - offsetY) + _tween.Location, Color.DeepSkyBlue, 0, new Vector2(0, 0), 0.65f, 0, 0);
            spriteBatch.Draw(LevelPage.Instance._textures[10], new Vector2(380, 240) + _tween.Location, Color.White);
            spriteBatch.Draw(GamePlay.Instance._assets[8], new Vector2(190, 480 + (int)_tween.Location.Y - offsetY), Color.White);

            // The label is centred across the rate button's width at half scale, 13 pixels below
            // the top of the button.
            spriteBatch.DrawString(NEW_FONT, "Rate Now", new Vector2(190 + (GamePlay.Instance._assets[8].Width - NEW_FONT.MeasureString("Rate Now").Width * (0.5f)) / 2, 493 + (int)_tween.Location.Y - offsetY), Color.White, 0, new Vector2(0, 0), 0.5f, 0, 0);

            base.Draw(gameTime);
        }
    }
}
