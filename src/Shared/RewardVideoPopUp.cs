/*
 * A modal popup that offers a rewarded video, held as one lazily created instance. ReInitialize
 * resets the panel to 500 pixels above centre and tweens it down. Draw and Update place the watch
 * and close buttons at the same tween-shifted positions, so the area drawn is the area that
 * responds to taps. Choosing to watch clears the free-coins flag and asks the platform activity to
 * show the video, while closing tells GamePlay the reward was declined.
 */
using Android.OS;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Toy_Blast;
using TweenAccesors;
using TweenEngine;

namespace Shared
{
    class RewardVideoPopUp : GameScreen
    {
        static RewardVideoPopUp _instance;


        TweenObject _tween;

        int delay = 0;
        int video_frame;
        public static RewardVideoPopUp Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new RewardVideoPopUp();
                }
                return _instance;
            }
        }
        public RewardVideoPopUp()
        {
            // While this screen is up, both banner ad slots are enabled and the server ad slot is
            // not.
            isBottomAdAvailable = true;
            isTopAdAvailable = true;
            isServerAdAvailable = false;
            myGestureType = GestureType.Tap;
        }

        public override void Initialize()
        {
            _tween = new TweenObject();
            base.Initialize();
        }

        public override void ReInitialize()
        {
            video_frame = 1;
            _tween.Location = new Vector2(0, -500);
            _tween.Equation = TweenEquations.easeOutBack;

            screenManager.UpdateTweenTarget(_tween, (int)GamePlay.TweenObjectValues.POSITION_Y, 1, 0);
            base.ReInitialize();
        }
        public override void Draw(GameTime gameTime)
        {
            spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.7f);

          spriteBatch.Draw(GamePlay.Instance.SpriteArray[(int)SpriteEnum.Bg_Popup], new Vector2(Device_Width / 2, Device_Height / 2) + _tween.Location, null, Color.White, 0f, new Vector2(GamePlay.Instance.SpriteArray[(int)SpriteEnum.Bg_Popup].Width / 2, GamePlay.Instance.SpriteArray[(int)SpriteEnum.Bg_Popup].Height / 2), 1, 0, 0f);

            // The watch button is centred horizontally: on a 720-wide screen with a 300-wide
            // image, it starts at x = 210.
            spriteBatch.Draw(GamePlay.Instance._assets[10], new Vector2((Device_Width - GamePlay.Instance._assets[10].Width) / 2, 520 + _tween.Location.Y), null, Color.White);

            spriteBatch.Draw(LevelPage.Instance._textures[10], new Vector2(370, 310 + _tween.Location.Y), Color.White);
            base.Draw(gameTime);
        }

        public override void Update(GameTime gameTime)
        {

            // There is no settle check here, so taps count during the slide-in. The hit boxes move
            // with the tween offset, as the buttons are drawn.
            while (TouchPanel.IsGestureAvailable)
            {
                gesture = TouchPanel.ReadGesture();
                if (gesture.GestureType == GestureType.Tap)
                {
                    if (screenManager.checkPoints(new Rectangle((Device_Width - GamePlay.Instance._assets[10].Width) / 2, 520 + (int)_tween.Location.Y, GamePlay.Instance._assets[10].Width, GamePlay.Instance._assets[10].Height)))
                    {
                        // The flag is cleared before the request is made. ShowRewardedVideo is
                        // posted to the Android UI thread, where Android expects view and ad work
                        // to run, instead of being called directly from the game update.
                        Activity1.free_coins = false;
                        ((Android.App.Activity)screenManager._activity).RunOnUiThread(screenManager.ShowRewardedVideo);
                        // break stops reading gestures, which leaves any later taps queued for the
                        // next frame.
                        break;
                    }
                    else if (screenManager.checkPoints(new Rectangle(370, 310 + (int)_tween.Location.Y, LevelPage.Instance._textures[10].Width, LevelPage.Instance._textures[10].Height)))
                    {
                        GamePlay.Instance.UserClosedVideoWithoutReward();
                        break;
                    }
                }
            }
            base.Update(gameTime);
        }
    }
}
