/*
 * Shows the end-of-level popup over the game, in a level-complete or a level-failed form chosen by
 * the static isLevelComplete flag. ReInitialize resets the buttons, stars and coin sprites, loads
 * the scores and starts a tween that slides the popup in from the left. Update waits for that
 * tween to land at X = 0, then enables taps, animates the stars and flies the coins to the
 * counter. A tapped button pulses through _scale in UpdateScale, and the end of the pulse starts
 * an outgoing tween. When X reaches 600, Update acts on ButtonNumber: home, replay or next level.
 * Draw and the tap hit tests build the same button rectangles from the shared _tweenObject offset.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Media;
using Shared.Model;
using MonoGame.Extended.Screens;
using MonoGame.Extended.BitmapFonts;
using Toy_Blast;
using TweenEngine;



namespace Shared
{
    /// <summary>
    /// A single instance is reached through Instance, and the constructor is private, so every
    /// visit reuses the same object and ReInitialize must reset its state for each new result.
    /// </summary>
    sealed class GameSummary : GameScreen
    {
        
        public Texture2D gameSummaryImage;
        /// <summary>
        /// Vertical base for the score and target rows: 140 for English and 147 otherwise. It is
        /// set once in the constructor, so a later language change does not move it.
        /// </summary>
        int Initial_YGap;
        /// <summary>
        /// Largest pulse step for a tapped button. Each step widens the drawn and hit rectangle by
        /// 2 pixels and shifts it 1 pixel up and left, so at 4 an 85-pixel button becomes 93 pixels
        /// around the same centre.
        /// </summary>
        const int MAX_SCALE = 4;
       
        /// <summary>
        /// Set by the first accepted tap and by each navigation case in Update; while it is true,
        /// further taps are ignored, so only one button can start the exit.
        /// </summary>
        bool IsHomeNextClicked;
        bool isScreenMove;
        
       
        public static int starNumber;

        /// <summary>
        /// Selects between the complete and failed layouts in Draw, Update and ReInitialize. It
        /// must be set before ReInitialize runs, because the coins, stars and scores are only
        /// prepared when it is true.
        /// </summary>
        public static bool isLevelComplete;
        static GameSummary gameSummary;

        /// <summary>
        /// Stays false until the slide-in has put the popup at X = 0, so taps made while the popup
        /// is still moving are discarded.
        /// </summary>
        private bool canDetectTouch;
       
        Color color = Color.Black;

        public Texture2D effect;
      
        Vector2 diff = new Vector2(0, 0);

       /// <summary>
       /// The three stars of the complete screen; only the first starCount of them are moved and
       /// drawn.
       /// </summary>
       Star[] _stars = new Star[3];
       /// <summary>
       /// Current pulse step for each button, from 0 to MAX_SCALE, read by both the draw rectangles
       /// and the tap rectangles.
       /// </summary>
       int[] _scale = new int[3];
       /// <summary>
       /// True while that button's pulse is still growing; UpdateScale clears it at MAX_SCALE so
       /// the pulse shrinks back.
       /// </summary>
       bool[] isClick = new bool[3];

        /// <summary>
        /// Holds the horizontal offset added to every popup element: -500 at the start of the
        /// slide-in, 0 while the popup is usable and 600 when the exit tween is done.
        /// </summary>
        TweenAccesors.TweenObject _tweenObject ;
        /// <summary>
        /// Orientation offsets set in UpdateConfiguration: landscape uses -120 and 160, portrait
        /// uses 10 and 0.
        /// </summary>
        int y_extra_gap_orientation = 0;
        int x_extra_gap_orientation = 0;
        int starCount = 0;
        int currentScore = 0;
        int best_score = 0;
       bool isStartCoins =false;
        /// <summary>
        /// Coin total shown on the complete screen. It starts at TotalCoins minus coin_given and
        /// rises by one as each flying coin lands, so it ends at TotalCoins.
        /// </summary>
        int coinCount = 0;
        /// <summary>
        /// Number of coin sprites to fly on the complete screen, and the amount held back from the
        /// starting coinCount.
        /// </summary>
        public static int coin_given = 0;
        public AudioEffect _coin_sound = new AudioEffect("coin",3);
        /// <summary>
        /// Coin sprites still in flight; each one is removed when it reaches its target.
        /// </summary>
        List<TweenAccesors.TweenTexture2D> _coins = new List<TweenAccesors.TweenTexture2D>();

        string tempSTR = "";

        GameSummary()
        {
            myGestureType = GestureType.Tap;

            switch (ScreenManager.language)
            {
                case ScreenManager.Language.English:
                    Initial_YGap = 140;
                    break;                             
                case ScreenManager.Language.NonEnglish:
                    Initial_YGap = 147;
                    break;
            }
            
        }

        public static GameSummary Instance
        {
            get
            {
                // Creates the single instance on first access.
                if (gameSummary == null)
                {
                    gameSummary = new GameSummary();
                }
                return gameSummary;
            }
        }


        /// <summary>
        /// Creates the tween object and the three stars at their portrait start positions. This
        /// must run before ReInitialize, which calls UpdateConfiguration and Reset on these stars.
        /// </summary>
        public override void Initialize()
        {
            _tweenObject = new TweenAccesors.TweenObject();

            
            int ygap = 30;

            _stars[0] = new Star(new Vector2(59, 296+ygap), 0.71f, MathHelper.ToRadians(0), 1, 34);
            _stars[1] = new Star(new Vector2(168, 296+ ygap), 0.71f, MathHelper.ToRadians(0), 10, 35);
            _stars[2] = new Star(new Vector2(277, 296 + ygap), 0.71f, MathHelper.ToRadians(0), 19, 36);
          
		   base.Initialize();

        }



        public override void ReInitialize()
        {            
            IsHomeNextClicked = false;
            // UpdateConfiguration places the stars for the current orientation and snaps the
            // offset to 0; the slide-in setup further down replaces that offset with -500.
            UpdateConfiguration();
            best_score = 0;
            isStartCoins = false;
            AudioManager.StopSounds();
            if (isLevelComplete == true)
            {
                // An interstitial ad is requested for the finished level number on each
                // completion.
                screenManager.ShowInterstitialAd(GamePlay.levelNumber);
                AudioManager.PlaySound("complete");
                                
                for (int i = 0; i < _stars.Length; i++)
                {                
                    // Reset receives (1, 1), (16, 2) and (31, 3) for stars 0, 1 and 2.
                    _stars[i].Reset(1 + (i * 15), (i + 1));
                }

                DBHelper.DatabaseHelperClass dbh = new DBHelper.DatabaseHelperClass();
                DBHelper.tblStar levelRecord = dbh.ReadLevelInfo(GamePlay.levelNumber);
                // Sets how many stars Update moves and the complete screen draws.
                starCount = GamePlay.starCount;
                
                currentScore = GamePlay.levelScore;
                // The best score comes from the stored record for this level; with no record it
                // stays at the 0 set above.
                if(levelRecord!=null)
                {
                    best_score = Convert.ToInt32(levelRecord.Score);
                }
               
                _coins.Clear();
                // The total already includes the coins awarded for this level, so subtracting
                // coin_given shows the old total first. For example, a total of 120 with 5 given
                // starts the counter at 115, and each landing coin adds one back.
                coinCount = MainPage.TotalCoins - coin_given;
                // All coins start at the same point, centred near the top in portrait and near the
                // left edge in landscape; Update staggers their flights.
                if (screenManager.screen_orientation == ScreenManager.Orientation.Portrait)
                {
                    for (int i = 0; i < coin_given; i++)
                    {
                        _coins.Add(new TweenAccesors.TweenTexture2D(GamePlay.Instance._assets[3], new Vector2(Device_Width / 2 , 100f), new Vector2(0.85f, 0.85f),0f, Color.White));
                    }
                }
                else
                {
                    for (int i = 0; i < coin_given; i++)
                    {
                        _coins.Add(new TweenAccesors.TweenTexture2D(GamePlay.Instance._assets[3], new Vector2(100f, Device_Height / 2), new Vector2(0.45f, 0.45f), 0f, Color.White));
                    }
                }
            }
            else
            {
                
                AudioManager.PlaySound("failed");               
             }
                       
            // Clears every button pulse so the buttons draw at their base 85-pixel size.
            for (int i=0;i<isClick.Length;i++)
            {
                isClick[i] = false;
                _scale[i] = 0;
            }

            IsButtonClicked = false;
            ButtonNumber = -1;
            isScreenMove = true;
            starNumber = 1;         
           
            // Taps stay off until Update sees the slide-in end at X = 0.
            canDetectTouch = false;

            // Stopping any running tween on the object first keeps an earlier exit tween from
            // running alongside the new slide-in.
            screenManager.tweenManager.killTarget(_tweenObject);
            _tweenObject.Equation = TweenEngine.TweenEquations.easeOutElastic;
            _tweenObject.Location = new Vector2(-500f, 0f);
            // The tween moves X by 500 over one second, from -500 to 0. The outgoing tween in
            // UpdateScale moves it by 600.
            screenManager.UpdateTween(_tweenObject, (int)GamePlay.TweenObjectValues.POSITION_X, 1, 500);

		    base.ReInitialize();
		}


        

        
        public override void LoadContent()
        {
            base.LoadContent();

           
        }

       

        /// <summary>
        /// Advances each button's pulse by one step per call while a tap is being handled. A tapped
        /// button goes 1, 2, 3, then 4, where isClick clears, and then 3, 2, 1, 0 on the following
        /// calls. When the tapped button reaches 0, IsButtonClicked is cleared so this stops
        /// running, and the exit tween starts from X = 0.
        /// </summary>
        public void UpdateScale()
        {
            if (IsButtonClicked )
            {                
                for (int i=0;i<isClick.Length;i++)
                {
                    if(isClick[i]==true)
                    {
                        if(_scale[i]+1<MAX_SCALE)
                        {
                            _scale[i]+=1;
                        }
                        else
                        {
                            _scale[i]=MAX_SCALE;
                            isClick[i]=false;
                        }
                    }
                    else
                    {
                        if (_scale[i] - 1 > 0)
                        {
                            _scale[i] -= 1;
                        }
                        else
                        {
                            _scale[i] = 0;
                            // Buttons that were not tapped also pass through here at 0 on every
                            // call, so only the tapped button's return to 0 starts the exit.
                            if(i==ButtonNumber)
                            {
                                IsButtonClicked = false;
                                screenManager.tweenManager.killTarget(_tweenObject);
                                _tweenObject.Equation = TweenEngine.TweenEquations.easeInOutElastic;
                                _tweenObject.Location = new Vector2(0f, 0f);
                                screenManager.UpdateTween(_tweenObject, (int)GamePlay.TweenObjectValues.POSITION_X, 1, 600);
                            }
                           
                        }
                    }
                }
            }

            
        }

        public override void Draw(GameTime gameTime)
        {
            // Dims the whole screen with black at 85 percent opacity; it is drawn first so the
            // popup sits over it.
            spriteBatch.Draw(screenManager.blank,new Rectangle(0,0,Device_Width, Device_Height),Color.Black*0.85f);
            
            if (isLevelComplete==true)
            {
                DrawCompleteAlertScreen();
            }
            else
            {
                DrawFailedAlertScreen();
               
            }
           
            base.Draw(gameTime);
        }

        public override void SetAdRectangle()
        {
            // Ad area across the top, 480 by 80.
            screenManager.adProviderRectangle = new Rectangle(0,0,480,80);

            base.SetAdRectangle();
        }

        /// <summary>
        /// Stops the popup tween and snaps its offset to 0, then moves the stars and the ad area
        /// for the current orientation. In landscape the whole layout shifts 160 right and 120 up,
        /// and the middle star sits 43 pixels above the outer two. In portrait the ad area moves to
        /// the bottom band at y 720.
        /// </summary>
        public override void UpdateConfiguration()
        {

            if (screenManager.screen_orientation == ScreenManager.Orientation.Landscape)
            {
                y_extra_gap_orientation = -120;
                x_extra_gap_orientation = 160;
                screenManager.adProviderRectangle = new Rectangle(0, 0, 0, 0);

                isTopAdAvailable = true;
                isBottomAdAvailable = false;
                isServerAdAvailable = false;

                _stars[0].SetPosition(144+x_extra_gap_orientation, 296 + y_extra_gap_orientation);
                _stars[1].SetPosition(238 + x_extra_gap_orientation, 253 + y_extra_gap_orientation);
                _stars[2].SetPosition(332+x_extra_gap_orientation, 296 + y_extra_gap_orientation);
            }
            else
            {
                isTopAdAvailable = false;
                isBottomAdAvailable = true;
                isServerAdAvailable = true;

                y_extra_gap_orientation =20-10;
                x_extra_gap_orientation = 0;
                screenManager.adProviderRectangle = new Rectangle(0, 720, 480, 80);

                _stars[0].SetPosition(130+x_extra_gap_orientation, 375 + y_extra_gap_orientation);
                _stars[1].SetPosition(240 + x_extra_gap_orientation, 363 + y_extra_gap_orientation);
                _stars[2].SetPosition(350+ x_extra_gap_orientation, 376 + y_extra_gap_orientation);
            }
            screenManager.tweenManager.killTarget(_tweenObject);
            _tweenObject.Location = new Vector2(0f, 0f);
            base.UpdateConfiguration();

        }
       

        private void DrawFailedAlertScreen()
        {

            //Draw Background

            int ygap = y_extra_gap_orientation;
            int xGap = x_extra_gap_orientation;
            
            // Popup background centred on the screen and shifted by the tween offset; the origin
            // at half the texture size makes the position its centre.
            spriteBatch.Draw(GamePlay.Instance.SpriteArray[(int)SpriteEnum.Bg_Popup], new Vector2(_tweenObject.Location.X  + Device_Width / 2, Device_Height / 2), null, Color.White, 0f, new Vector2(GamePlay.Instance.SpriteArray[(int)SpriteEnum.Bg_Popup].Width / 2, GamePlay.Instance.SpriteArray[(int)SpriteEnum.Bg_Popup].Height / 2), 0.65f, SpriteEffects.None, 0f);
             // Centres the title using its width at the 0.8 draw scale, then moves it 70 pixels
             // right.
             spriteBatch.DrawString(Bitmap_Font, "LEVEL FAILED", new Vector2(70 + (Device_Width - 0.8f * Bitmap_Font.MeasureString("LEVEL FAILED").Width) / 2 + _tweenObject.Location.X,   315  + y_extra_gap_orientation), Color.DeepSkyBlue, 0.0f, new Vector2(0f, 0f), 0.8f, SpriteEffects.None, 0f, null);

             ygap = y_extra_gap_orientation;

             Vector2 _translation = _tweenObject.Location;
            // Centres the row of targets from a width of 65 pixels per target, plus 55, and spaces
            // them 70 apart. For example, three targets on a 480-wide screen start at (480 - 195)
            // / 2 + 55, about 197, and sit at 197, 267 and 337.
            float x = (Device_Width - GamePlay.Instance._list_of_target.Count * 65) / 2 + 55;
             for (int i = 0; i < GamePlay.Instance._list_of_target.Count; i++)
             {
                 GamePlay.Instance._list_of_target[i].Draw(spriteBatch, new Vector2( x + i * 70, Initial_YGap + 240 + ygap) + _translation, 1f);

                 // Beside each target one of two sprites is drawn, chosen by whether its
                 // Level_display_count is still above zero.
                 if (GamePlay.Instance._list_of_target[i].Level_display_count > 0)
                     spriteBatch.Draw(GamePlay.Instance.SpriteArray[8], new Vector2( x + i * 70 - 3, Initial_YGap + 240 + ygap + 28) + new Vector2(62, 0) + _translation, null, Color.White, 0f, new Vector2(GamePlay.Instance.SpriteArray[8].Width / 2, GamePlay.Instance.SpriteArray[8].Height / 2), 0.75f, SpriteEffects.None, 0f);
                 else
                     spriteBatch.Draw(GamePlay.Instance.SpriteArray[9], new Vector2(x + i * 70 - 3, Initial_YGap + 240 + ygap + 28) + new Vector2(62, 0) + _translation, null, Color.White, 0f, new Vector2(GamePlay.Instance.SpriteArray[9].Width / 2, GamePlay.Instance.SpriteArray[9].Height / 2), 0.75f, SpriteEffects.None, 0f);
                    
            }

            
            // Two buttons, textures 31 and 32, 150 pixels apart. Update builds the same rectangles
            // for its failed-screen hit test, where button 0 goes home and button 1 replays.
            for (int i = 0; i < 2; i++)
            {
                spriteBatch.Draw(GamePlay.Instance._assets[31+i], new Rectangle((int)_tweenObject.Location.X + 120 + i * 150 - _scale[i]+x_extra_gap_orientation, 500+ y_extra_gap_orientation - _scale[i], 85 + 2 * _scale[i], 85 + 2 * _scale[i]), Color.White);
            }


        }
        
        private void DrawCompleteAlertScreen()
        {

            //Draw Background

            int ygap = y_extra_gap_orientation;
            int xGap = x_extra_gap_orientation;

            spriteBatch.Draw(gameSummaryImage, new Vector2(_tweenObject.Location.X + Device_Width / 2, Device_Height/2), null, Color.White, 0f, new Vector2(gameSummaryImage.Width / 2, gameSummaryImage.Height / 2), 0.90f, SpriteEffects.None, 0f);
            
            spriteBatch.Draw(LevelPage.star[1],new Vector2(Device_Width / 2, 380f) + _tweenObject.Location, null, Color.White, 0f, new Vector2(LevelPage.star[1].Width / 2, LevelPage.star[1].Height / 2), 0.7f, SpriteEffects.None, 0);

            // Three buttons, textures 31 to 33, 112 pixels apart, starting 80 from the left plus
            // the orientation offset. The hit test in Update rebuilds these rectangles, so both
            // must change together. Button 0 goes home, 1 replays and 2 loads the next level.
            spriteBatch.Draw(GamePlay.Instance._assets[31], new Rectangle((int)_tweenObject.Location.X + 80 + xGap - _scale[0], 525+ygap - _scale[0], 85 + 2 * _scale[0], 85 + 2 * _scale[0]), Color.White);
            spriteBatch.Draw(GamePlay.Instance._assets[32], new Rectangle((int)_tweenObject.Location.X + 80 + xGap + 112 - _scale[1], 525+ygap - _scale[1], 85 + 2 * _scale[1], 85 + 2 * _scale[1]), Color.White);
            spriteBatch.Draw(GamePlay.Instance._assets[33], new Rectangle((int)_tweenObject.Location.X + 80 + xGap + 224 - _scale[2], 525+ygap - _scale[2], 85 + 2 * _scale[2], 85 + 2 * _scale[2]), Color.White);

            ygap = y_extra_gap_orientation+50;
             

            spriteBatch.DrawString(Bitmap_Font, "SCORE", new Vector2(45 + _tweenObject.Location.X + 90+    xGap, Initial_YGap + 250 + ygap), Color.DeepSkyBlue, 0f, new Vector2(0f, 0f), 0.65f, SpriteEffects.None, 0f, null);
            // Centres the score under its label: the shift is half the difference between the
            // label width at scale 0.65 and the number width at 0.60. For example, a 100-pixel
            // label and a 40-pixel number give (65 - 24) / 2 = 20.5.
            spriteBatch.DrawString(Bitmap_Font, ""+currentScore, new Vector2(45 + _tweenObject.Location.X + 90 + xGap+ (0.65f * Bitmap_Font.MeasureString("SCORE").Width - 0.60f * Bitmap_Font.MeasureString("" + currentScore).Width) / 2, Initial_YGap + 290 + ygap), Color.DeepSkyBlue, 0f, new Vector2(0f, 0f), 0.60f, SpriteEffects.None, 0f, null);


            spriteBatch.DrawString(Bitmap_Font, "BEST", new Vector2(45 + _tweenObject.Location.X + 230 + xGap, Initial_YGap + 250 + ygap), Color.DeepSkyBlue, 0f, new Vector2(0f, 0f), 0.65f, SpriteEffects.None, 0f, null);
            spriteBatch.DrawString(Bitmap_Font, "" + best_score, new Vector2(45 + _tweenObject.Location.X + 230 + xGap+ (0.65f * Bitmap_Font.MeasureString("BEST").Width - 0.60f * Bitmap_Font.MeasureString("" + best_score).Width)  / 2, Initial_YGap + 290 + ygap), Color.DeepSkyBlue, 0f, new Vector2(0f, 0f), 0.60f, SpriteEffects.None, 0f, null);

            // The coin icon and total are drawn without the tween offset, so they stay in the
            // top-left corner while the popup slides.
            spriteBatch.Draw(GamePlay.Instance._assets[2], new Vector2(10,10), Color.White);
            spriteBatch.DrawString(Bitmap_Font, "" + coinCount, new Vector2(85,32), ColorUpdate(255, 247, 214, 255), 0f, new Vector2(0f, 0f), 0.75f, SpriteEffects.None, 0f, null);
          
           

            // Only the earned stars are drawn, and the loop reads _stars[i], so starCount must not
            // exceed 3.
            for (int i=0;i<starCount;i++)
            {                
                _stars[i].Draw(spriteBatch, _tweenObject.Location);
            }

            if(_coins.Count>0)
            {
                for (int i = 0; i < _coins.Count;i++)
                {
                    // Coins are drawn around their centre with their tweened position, colour and
                    // scale.
                    spriteBatch.Draw(_coins[i]._image,_coins[i].getPosition(), null,_coins[i].getColor(), 0f,new Vector2(_coins[i]._image.Width/2,_coins[i]._image.Height/2) ,_coins[i].getScale(), SpriteEffects.None, 0);
                }
               
            }

        }
        
        public override void Update(GameTime gameTime)
        {
            if(isLevelComplete ==true)
            {
                // Stars and coins start only once the slide-in has landed exactly at 0; after the
                // exit tween moves the popup away, they stop updating.
                if (_tweenObject.Location.X == 0)
                {
                    canDetectTouch = true;
                    for (int i = 0; i < starCount; i++)
                    {
                        _stars[i].Movement(gameTime);
                    }
                   

                    if (isStartCoins ==false)
                    {
                        // Each coin pulses its scale, to 1.2 over 0.5 s and back to 1 over 1 s,
                        // while it flies for 1.5 s to (47, 44) beside the coin counter. The delay
                        // grows by 0.2 s per coin, so three coins leave at 0, 0.2 and 0.4 seconds.
                        // isStartCoins keeps this from starting again on later frames.
                        float delay = 0.0f;
                        for (int i=0;i<_coins.Count;i++)
                        {
                            Timeline.createParallel().beginParallel().
                               beginSequence().
                               push(Tween.to(_coins[i], (int)GamePlay.TweenTexture2DValues.SCALE, 0.5f).target(1.2f, 1.2f).
                               ease(TweenEquations.easeNone)).
                                
                               push(Tween.to(_coins[i], (int)GamePlay.TweenTexture2DValues.SCALE, 1f).target(1f, 1f).
                               ease(TweenEquations.easeNone)).

                                end().
                                push(Tween.to(_coins[i], (int)GamePlay.TweenTexture2DValues.POSITION, 1.5f).target(47f, 44f).      //47,44
                                ease(TweenEquations.easeInBack)).
                                end().

                                Delay(delay).
                                start(screenManager.tweenManager);

                            delay +=0.2f;
                        }
                        isStartCoins = true;
                       
                    }
                    else
                    {

                        for (int i = 0; i < _coins.Count;i++)
                        {
                            // A coin counts as landed only when its position equals the tween
                            // target exactly. It is then removed, and i steps back so the coin
                            // that moved into slot i is not skipped.
                            if (_coins[i].getPosition() == new Vector2(47, 44))
                            {
                                _coin_sound.PlaySound();
                                coinCount += 1;
                                screenManager.tweenManager.killTarget(_coins[i]);
                                _coins.RemoveAt(i);
                                i--;


                            }

                            // This check sits inside the loop, so it fires on the pass where the
                            // last coin is removed and calls UpdateDatabaseInfo with TotalCoins.
                            // When coin_given is 0 the loop never runs, so it is not called here.
                            if (_coins.Count == 0)
                            {
                                MainPage.UpdateDatabaseInfo(5, MainPage.TotalCoins, 2, MainPage.TotalCoins);
                            }
                        }


                    }
                }
            }
            else
            {
                if (_tweenObject.Location.X == 0)
                {
                    canDetectTouch = true;
                }
            }
            // UpdateScale runs before the X = 600 check, so a pulse that ends this frame starts
            // the exit tween, and its end is handled in a later frame.
            UpdateScale();
            

            // X reaches 600 only at the end of the exit tween started in UpdateScale. ButtonNumber
            // then picks the destination and is set back to -1, so the action runs once.
            if(_tweenObject.Location.X==600)
            {
                switch (ButtonNumber)
                {
                    case 0:

                        ButtonNumber = -1;
                        IsHomeNextClicked = true;
                       
                        screenManager.setCurrentScreen(MainPage.Instance, false, false);
                        break;
                    case 1:
                        ButtonNumber = -1;
                        IsHomeNextClicked = true;
                        screenManager.swapScreen();
                        GamePlay.Instance.ReInitialize();
                       
                        break;
                     case 2:

                        IsHomeNextClicked = true;
                        ButtonNumber = -1;
                        screenManager.swapScreen();
                        // The last level is the number of level pages times 24. For example, with
                        // 5 pages, finishing level 120 returns to the level page instead of
                        // loading level 121.
                        if (GamePlay.levelNumber == LevelPage.Instance.noOfPages * 24)
                        {
                            screenManager.setCurrentScreen(LevelPage.Instance, false, false);
                          
                        }
                        else
                        {
                            GamePlay.levelNumber = GamePlay.levelNumber + 1;
                            GamePlay.Instance.ReInitialize();
                            if (MainPage.settingArray[2] == 0)
                            {
                                // With settingArray[2] at 0, the feedback helper starts when the
                                // next level is a multiple of 25, for example after finishing
                                // level 24 and moving to 25.
                                if (GamePlay.levelNumber % 25 == 0)
                                    Helpers.FeedbackHelper.Default.Initialise(screenManager, true);
                            }
                              
                        }
                        break;

                  

                }

            }

            
            // Drains every queued gesture this frame; taps that arrive before canDetectTouch is
            // set are read and dropped.
            while (TouchPanel.IsGestureAvailable)
            {
                gesture = TouchPanel.ReadGesture();
                if (gesture.GestureType == GestureType.Tap && canDetectTouch == true)
                {
                    // A tap on the ad area leaves the loop, so any gestures still queued are read
                    // on a later frame.
                    if (screenManager.isClickOnAd())
				    {
					   break;
				    }

                    if (isLevelComplete==true)
                    {
                        // The hit rectangle repeats the one drawn for button i, including its
                        // pulse growth. Each case records the tapped button and starts its pulse,
                        // and IsHomeNextClicked blocks any further tap.
                        if (IsHomeNextClicked != true)
                        {
                            for (int i = 0; i < 3; i++)
                            {
                                if (screenManager.checkPoints(new Rectangle((int)_tweenObject.Location.X + 80 + x_extra_gap_orientation + i * 112 - _scale[i], 525 + y_extra_gap_orientation - _scale[i], 85 + 2 * _scale[i], 85 + 2 * _scale[i])))
                                {
                                    switch (i)
                                    {

                                        case 0: AudioManager.PlaySound("click");
                                            isScreenMove = false;
                                            ButtonNumber = i;
                                            isClick[i] = true;
                                            IsButtonClicked = true;
                                            IsHomeNextClicked = true;
                                            break;

                                        case 1: AudioManager.PlaySound("click");
                                            isScreenMove = false;
                                            ButtonNumber = i;
                                            isClick[i] = true;
                                            IsButtonClicked = true;
                                            IsHomeNextClicked = true;
                                           
                                            break;
                                        case 2: AudioManager.PlaySound("click");
                                            isScreenMove = false;
                                            ButtonNumber = i;
                                            isClick[i] = true;
                                            IsButtonClicked = true;
                                            IsHomeNextClicked = true;

                                            break;
                                    }

                                }
                            }
                        }
                    }
                    else
                    {
                        if (IsHomeNextClicked != true)
                        {
                            // Failed-screen hit test over its two buttons, matching the rectangles
                            // drawn in DrawFailedAlertScreen; the first hit starts that button's
                            // pulse and ends the search.
                            for (int i = 0; i < 2; i++)
                            {
                                if (screenManager.checkPoints(new Rectangle((int)_tweenObject.Location.X + 120 + i * 150 - _scale[i]+x_extra_gap_orientation, 500 + y_extra_gap_orientation - _scale[i], 85 + 2 * _scale[i], 85 + 2 * _scale[i])))
                                {
                                    AudioManager.PlaySound("click");
                                    isScreenMove = false;
                                    ButtonNumber = i;
                                    isClick[i] = true;
                                    IsButtonClicked = true;
                                    IsHomeNextClicked = true;
                                    break;
                                }
                            }
                        }

                    }
               }
            }
            
            
			base.Update(gameTime);
			
		}


        
    }
}
