/*
 * Acts as the one game component that owns every GameScreen. It keeps a static list of screens and
 * three static pointers into it: the screen being updated, the screen drawn on top, and an
 * optional faded screen drawn underneath. It routes MonoGame's Update and Draw calls to those
 * screens through a camera sized to a 480x800 or 800x480 virtual area. Within this class,
 * setCurrentScreen and swapScreen move those pointers, and both also reapply immersive mode and
 * banner visibility. A one-second timer drives ad work on the side, and the class also hosts
 * shared tween helpers, tap hit-testing in camera space and back-key routing.
 */
using System;
using System.Collections.Generic; 
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Input;
using Android.Content; 
using Android.Net;
using Bubbles;
using Android.OS; 
using Android.App;
using Android.Views;
using MyCamera;
using MyCamera.ViewportAdapters;
using System.Xml.Linq;
using System.Xml.XPath;  
using TweenEngine;
using Spine;
using Com.Ironsource.Mediationsdk;
using Com.Ironsource.Mediationsdk.Model;
using Com.Ironsource.Mediationsdk.Logger;
using Com.Ironsource.Mediationsdk.Config;
using Android.Gms.Ads;

namespace Shared
{
    public class ScreenManager : DrawableGameComponent 
    {

        public static Language language;
        public enum Language
        {
            English = 0,
            NonEnglish = 1
        }
        public enum Orientation
        {
            Portrait = 0,
            Landscape = 1
        }


        /// <summary>
        /// Static, so it is shared by every ScreenManager instance. Draw and Update find their
        /// screens through IndexOf on this list, so a screen must be in it before it is drawn or
        /// updated. setCurrentScreen makes sure of that by adding a screen the first time it is
        /// shown.
        /// </summary>
        public static List<GameScreen> gameScreens = new List<GameScreen>();

        public Orientation screen_orientation;
        public int device_width;
        public int device_height;

        public ContentManager screenManagerContent;
        public SpriteBatch spriteBatch;
        public static SpriteFont GameFont;
        public static SpriteFont ArialFont;
        /// <summary>
        /// The checkPoints overloads that take no position, and IsClickBackKey and isClickOnAd
        /// through them, hit-test against this sample's Position.
        /// </summary>
        public static GestureSample gesture1;
        public Texture2D blank;
        public static Texture2D messageBox;
        public static MouseState mouseState1;
        public TweenManager tweenManager;
        /// <summary>
        /// setCurrentScreen assigns the same screen to this field and to drawableGameScreen.
        /// fadedGameScreen, when not null, is drawn beneath them but never updated.
        /// </summary>
        public static GameScreen updateableGameScreen;
        public static GameScreen drawableGameScreen;
        public static GameScreen fadedGameScreen;
        public static GameScreen AddPageGameScreen;
        public MonoGame.Extended.BitmapFonts.BitmapFont _bitmapFont;
        public MonoGame.Extended.BitmapFonts.BitmapFont _newFont;   
        Rectangle fadedRect;

        public static XDocument languageManagerDocument;
        public static XDocument languageDocument;
        string currentCulture;

        private static List<string> workingList = new List<string>();
        public static string Game_Name;
        float Button_BorderPercentage;
        float TextScaling_Limit;
        /// <summary>
        /// One shared instance is reused by the static Rectangle helper. Rectangle is a struct, so
        /// each call returns a copy and earlier results are not overwritten.
        /// </summary>
        private static Rectangle rect = new Rectangle(0, 0, 0, 0);
        public Rectangle adProviderRectangle;
        public static bool is_successful_connected = false;
        public static bool isBrowserLaunch;
        bool isMicrosoftAddAvailable;
        public static bool isScreenChange;
        public static int GameVersion;
        public static bool isNewVersionAvailable;

        public static float _backgroundScale;
        //To Maintain Ad
        System.Timers.Timer adTimer;
        /// <summary>
        /// Counts timer ticks toward the next banner request. Ticks 1 to 600 raise it from 0 to
        /// 600, and tick 601 resets it and requests a banner. With the 1000 ms interval, that is
        /// one request about every 601 seconds.
        /// </summary>
        int bannerAdCount=0;
        public AdRequest _bannerAd;
        public Coin _coin_reward=new Coin();
        public Texture2D coin_back;
        public Matrix skeleton_projection;

        public enum RewardPriorityFirst
        {
            Google=0,Unity=1,
        }

        /// <summary>
        /// Never assigned in this class, so it keeps the enum default Google (0) unless other code
        /// sets it.
        /// </summary>
        public RewardPriorityFirst _reward_priority;
        public Activity1 _activity;
        public static ScreenManager _instance;

        #region Initialisation

        /// <summary>
        /// ScreenManager Constructor
        /// </summary>
        /// <param name="game"></param>
        public ScreenManager(Game game)
            : base(game)
        {
            // Only the first ScreenManager constructed becomes _instance; a later one leaves the
            // static pointer unchanged.
            if (_instance == null)
            {
                _instance = this;

            }
            isNewVersionAvailable = false;
            Game_Name = "Ocean Blast";
            GameVersion = 4;
            _activity = Activity1._instance;
            MainPage.GetCScoreList();
            // The banner request is made once here; after that the timer in adTimer_Elapsed repeats it.
            _bannerAd = new AdRequest(this,"");
            _bannerAd.RequestAd();
        }
        /// <summary>
        /// Initialize sets this flag. The timer clears it before posting LoadFullScreenAd, so one
        /// interstitial load is asked for each time the flag is set.
        /// </summary>
        public bool requestInterstitial;



        public override void Initialize()
        {
            requestInterstitial = true;
            // Because the list is static, clearing it drops screens registered by any earlier
            // pass. Each screen is then added, loaded and initialized again on its next
            // setCurrentScreen.
            gameScreens.Clear();
            bannerAdCount = 0;
            // The timer is created once per instance. A repeated Initialize only resets the
            // counter and flag and does not attach a second Elapsed handler.
            if (adTimer == null)
            {
                adTimer = new System.Timers.Timer();
                adTimer.Interval = 1000;
                adTimer.Elapsed += new System.Timers.ElapsedEventHandler(adTimer_Elapsed);
                adTimer.Start();
            }
            base.Initialize();
        }

        /// <summary>
        /// System.Timers raises this on a thread-pool thread, not on the game or UI thread. The
        /// interstitial and reward loads are therefore posted to the Android UI thread, while the
        /// banner request runs directly on the timer thread. The empty catch drops any exception
        /// raised during a tick.
        /// </summary>
        protected void adTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                if (bannerAdCount < 600)
                {
                    bannerAdCount++;
                }
                else
                {
                    bannerAdCount = 0;
                    _bannerAd.RequestAd();
                }

                if (requestInterstitial)
                {
                    requestInterstitial = false;
                    _activity.RunOnUiThread(LoadFullScreenAd);
                }

                // This is a static flag that the class never sets itself. The tick clears it
                // before posting LoadRewardAd, so each time it is raised produces one load
                // attempt.
                if(can_load_reward_video)
                {
                    can_load_reward_video = false;
                    _activity.RunOnUiThread(LoadRewardAd);
                }

            }
            catch (Exception EX)
            {

            }

        }
        void LoadFullScreenAd()
        {
            // Skips the load when an interstitial is already ready.
            if (IronSource.IsInterstitialReady == false)
            {
                IronSource.LoadInterstitial();
            }
        }
        public bool Is_Interstitial_Loaded()
        {
            return IronSource.IsInterstitialReady;
        }
        void LoadRewardAd()
        {
            // Builds the request with the activity's test device id and loads the activity's
            // rewarded unit, but only when nothing is loaded yet.
            if (_activity.reward.IsLoaded == false)
            {
                _activity.reward.LoadAd(_activity.rewarded_videoID, new Android.Gms.Ads.AdRequest.Builder().AddTestDevice(_activity.test_device_id).Build());                    
            }
            
        }

        /// <summary>
        /// Tries the preferred network first and falls back to the other; the Unity case puts
        /// IronSource first. For example, with Google priority a loaded Google reward is shown,
        /// otherwise an available IronSource video is shown. When neither is ready,
        /// Activity1.free_coins is set to false.
        /// </summary>
        public void ShowRewardedVideo()
        {

            switch (_reward_priority)
            {

                case RewardPriorityFirst.Unity:
                    if (IronSource.IsRewardedVideoAvailable)
                    {
                        IronSource.ShowRewardedVideo();
                    }
                    else
                    {
                        if(_activity.reward.IsLoaded){
                            _activity.reward.Show();
                        }
                        else
                        {
                            Activity1.free_coins = false;
                        }
                    }
                    break;

                case RewardPriorityFirst.Google:
                    if (_activity.reward.IsLoaded)
                    {
                        _activity.reward.Show();
                    }
                    else
                    {
                        if (IronSource.IsRewardedVideoAvailable)
                        {
                            IronSource.ShowRewardedVideo();
                        }
                        else
                        {
                            Activity1.free_coins = false;
                        }
                    }
                    break;
            }
        }

        public bool IsRewardLoaded()
        {
            return _activity.reward.IsLoaded;
        }
        public bool Is_Any_Video_Ad_Available()
        {
            // True if either network has a rewarded video ready, which means ShowRewardedVideo
            // will show something.
            return _activity.reward.IsLoaded || IronSource.IsRewardedVideoAvailable;
        }

        public void ShowInterstitialAd(int level)
        {
            {
                // ShowFullScreenAd runs later on the UI thread and reads the level from the
                // currentLevel field rather than from a parameter.
                currentLevel = level;
                _activity.RunOnUiThread(ShowFullScreenAd);
            }
        }
        void ShowFullScreenAd() {
            // Shows an interstitial only on levels divisible by 3 (0, 3, 6, 9 and so on), and only
            // when IronSource reports one ready. Otherwise it does nothing and does not request a
            // load.
            if(currentLevel%3==0)
            {
                if (IronSource.IsInterstitialReady)
                {
                    IronSource.ShowInterstitial();
                }
            }
        }

        protected override void LoadContent()
        {

            // GetOrientation always returns Portrait, so this always takes the 480x800 branch.
            if (GetOrientation() == Orientation.Landscape)
            {
                device_width = 800;
                device_height = 480;
                screen_orientation = Orientation.Landscape;

            }
            else
            {

                device_width = 480;
                device_height = 800;
                screen_orientation = Orientation.Portrait;


            }

            // Draw passes this camera's view matrix to SpriteBatch, and checkPoints maps touches
            // through ScreenToWorld. Screens therefore draw and hit-test in the virtual
            // device_width by device_height space, whatever the real window size.
            BoxingViewportAdapter boxingViewportAdapter = new BoxingViewportAdapter(Game.Window, GraphicsDevice, device_width, device_height);
            _camera = new Camera2D(boxingViewportAdapter);
            _camera.Zoom = 1.0f;

            skeletonRenderer = new SkeletonRenderer(GraphicsDevice);
            skeletonRenderer.PremultipliedAlpha = false;
            // The top edge is 0 and the bottom edge is device_height, so y grows downward as it
            // does in SpriteBatch. In portrait this maps x 0..480 and y 0..800.
            // UpdateConfiguration rebuilds the projection when the size changes.
            skeleton_projection = Matrix.CreateOrthographicOffCenter(0, device_width, device_height, 0, 1, 0);

            screenManagerContent = Game.Content;
            spriteBatch = new SpriteBatch(Game.GraphicsDevice);


            //load game font
            GameFont = screenManagerContent.Load<SpriteFont>("game_font");
            _bitmapFont = screenManagerContent.Load<MonoGame.Extended.BitmapFonts.BitmapFont>("custom_font");
            _newFont = screenManagerContent.Load<MonoGame.Extended.BitmapFonts.BitmapFont>("button_blue");
            // load blank alpha texture for fading effect
            blank = screenManagerContent.Load<Texture2D>("blank");
            coin_back = screenManagerContent.Load<Texture2D>("gamePage\\33");

            // Uses the real viewport size, not the virtual size, because fade draws this rectangle
            // in a batch without the camera matrix.
            fadedRect = new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height);
            // Created only once, so reloading content keeps the existing emitter. In portrait it
            // is placed at (240, 830), 30 units below the bottom edge.
            if (waterBubbles == null)
            {
                List<Texture2D> _waterBubbles = new List<Texture2D>();
                _waterBubbles.Add(screenManagerContent.Load<Texture2D>("bubble"));
                waterBubbles = new ParticleEngine(_waterBubbles, new Vector2(device_width / 2, device_height + 30));
            }
            // Connecting Our Tween Manager Engine To Our Application
            if (tweenManager == null)
            {
                tweenManager = new TweenManager();
                // Accessors and the waypoint limit are registered only when the manager is first
                // created. Any exception from registration is dropped.
                try
                {
                    Tween.registerAccessor(typeof(TweenAccesors.TweenObject), new TweenAccesors.Vector2Accessor());
                    Tween.registerAccessor(typeof(TweenAccesors.TweenTexture2D), new TweenAccesors.SpriteAccessor());
                    Tween.setWaypointsLimit(10);
                }
                catch
                {
                }
            }
            base.LoadContent();

        }
        Orientation GetOrientation() {
            return Orientation.Portrait;
        }

        #endregion
        /// <summary>
        /// Unlike LoadContent, this reads screen_orientation as already set. It then rebuilds the
        /// camera, each registered screen's layout, the banner visibility for the current screen
        /// and the skeleton projection to match the new size.
        /// </summary>
        public void UpdateConfiguration()
        {
            if (screen_orientation == Orientation.Landscape)
            {
                device_width = 800;
                device_height = 480;

            }
            else
            {
                device_width = 480;
                device_height = 800;
            }

            BoxingViewportAdapter boxingViewportAdapter = new BoxingViewportAdapter(Game.Window, GraphicsDevice, device_width, device_height);
            _camera = new Camera2D(boxingViewportAdapter);
            _camera.Zoom = 1.0f;
            for (int i = 0; i < gameScreens.Count; i++)
            {
                gameScreens[i].UpdateConfiguration();
            }
            if (updateableGameScreen != null)
            {
                UpdateAds(updateableGameScreen.isTopAdAvailable, updateableGameScreen.isBottomAdAvailable);
            }

            skeleton_projection = Matrix.CreateOrthographicOffCenter(0, device_width, device_height, 0, 1, 0);
        }


        #region Updation&Drawing

        #region Draw
        /// <summary>
        /// Update the Draw method for all the screens
        /// 
        /// first it checks for fadedScreens(Fills the screen with black color with passed alpha value),
        /// then it draws the drawableScreens
        /// </summary>
        /// <param name="gameTime"></param>
        /// 

        public override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);

            var transformMatrix = _camera.GetViewMatrix();

            // Screens, the coin reward and the bubbles all draw into this one deferred batch with
            // the camera transform. Screen Draw methods therefore call spriteBatch.Draw without
            // their own Begin.
            spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null, null, transformMatrix);
            // Both the faded and drawable screens must be in gameScreens, since IndexOf gives -1
            // for a missing screen and indexing at -1 throws. The faded screen is drawn first so
            // the drawable screen appears on top of it.
            if (fadedGameScreen == null)
            {
                gameScreens[gameScreens.IndexOf(drawableGameScreen)].Draw(gameTime);
                AddPageGameScreen = drawableGameScreen;
            }
            else
            {
                gameScreens[gameScreens.IndexOf(fadedGameScreen)].Draw(gameTime);
                AddPageGameScreen = drawableGameScreen;
                gameScreens[gameScreens.IndexOf(drawableGameScreen)].Draw(gameTime);
            }

            // Drawn after the screens, so the coin reward and bubbles overlay every screen.
            _coin_reward.Draw(spriteBatch,_bitmapFont,this);
            waterBubbles.Draw(spriteBatch);
            spriteBatch.End();
            base.Draw(gameTime);
        }
        #endregion

        public override void Update(GameTime gameTime)
        {
            if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
            {
                 onBackKey();
            }
            // Only updateableGameScreen runs logic; a faded screen stays visible but frozen.
            gameScreens[gameScreens.IndexOf(updateableGameScreen)].Update(gameTime);
            // Tweens advance by real elapsed seconds, about 0.0167 per frame at 60 fps, so their
            // durations are in seconds.
            tweenManager.update((float)gameTime.ElapsedGameTime.TotalSeconds);
            _coin_reward.Update(this);
            waterBubbles.Update();
            base.Update(gameTime);

        }

        public void RewardCoin(int coin_count)
        {
            // Starts the coin reward for the given count. Its Update and Draw run every frame from
            // this manager.
            _coin_reward.Initialize(coin_count,this);
        }
        #endregion


        #region Tweening
        /// <summary>
        /// This Methods tweens the object relative to its current value
        /// </summary>
        /// <param name="_tweenObject"></param>
        /// <param name="_accessor"></param>
        /// <param name="duration"></param>
        /// <param name="relativeTargetPosition"></param>
        public void UpdateTween(TweenAccesors.TweenObject _tweenObject, int _accessor, float duration, float relativeTargetPosition)
        {
            // targetRelative adds to the value the tween starts from. For example, a value of 100
            // with relativeTargetPosition 50 ends at 150.
            Tween.to(_tweenObject, _accessor, duration)
                .ease(_tweenObject.Equation)
                .targetRelative(relativeTargetPosition)
                .start(tweenManager);
        }
        public void UpdateTweenTarget(TweenAccesors.TweenObject _tweenObject, int _accessor, float duration, float targetPosition)
        {
            // Moves to the absolute targetPosition, whatever the current value is.
            Tween.to(_tweenObject, _accessor, duration)
                .ease(_tweenObject.Equation)
                .target(targetPosition)
                .start(tweenManager);
        }

        public void UpdateTween(TweenAccesors.TweenObject _tweenObject, int _accessor, float duration, Vector2 _target_position)
        {

            // Tweens two values to the vector's X and Y using the object's own easing equation.
            Tween.to(_tweenObject, _accessor, duration).ease(_tweenObject.Equation)
                .target(_target_position.X, _target_position.Y)
                .start(tweenManager);
        }

        public void UpdateComplete(TweenAccesors.TweenObject _tweenObject,bool isReward_load=false)
        {
            // With isReward_load, one 1 s tween brings accessor 0 to (0, 0) and leaves it there.
            // Otherwise a sequence brings it to (0, 0) in 0.5 s, waits 2 s, then sends it to
            // (-510, -510) in 0.5 s, about 3 s in all.
            if (isReward_load)
            {
                Tween.to(_tweenObject, 0, 1f).target(0, 0).ease(_tweenObject.Equation).start(tweenManager);
            }
            else
            {
                TweenEngine.Timeline.createSequence()
                    .push(Tween.to(_tweenObject, 0, 0.5f).target(0, 0).ease(_tweenObject.Equation))
                    .push(
                        Tween.to(_tweenObject, 0, 0.5f)
                        .target(-510, -510)
                        .ease(_tweenObject.Equation)
                        .Delay(2)
                    )
                    .start(tweenManager);
        }
        }

        public void Update_Power(TweenAccesors.TweenTexture2D _tweenObject, Vector2 target, float scale)
        {
            // Resets the object to invisible and zero scale at the virtual centre, (240, 400) in
            // portrait, before the timeline starts.
            _tweenObject.setTransparency(0);
            _tweenObject.setPosition(device_width / 2, device_height / 2);
            _tweenObject.setScale(0, 0);
            // First, in parallel for 1.5 s, it grows to scale 1.5 with an overshoot ease and fades
            // in to alpha 1. Then, in parallel for 1 s, it moves to target and scales to the given
            // scale, for about 2.5 s in total.
            TweenEngine.Timeline.createSequence().beginParallel()
                     .push(Tween.to(_tweenObject, (int)Toy_Blast.GamePlay.TweenTexture2DValues.SCALE, 1.5f).target(1.5f, 1.5f).ease(TweenEquations.easeOutBack))
                    .push(Tween.to(_tweenObject, (int)Toy_Blast.GamePlay.TweenTexture2DValues.ALPHA, 1.5f).target(1).ease(TweenEquations.easeNone))
                    .end()
                    .beginParallel()
                    .push(Tween.to(_tweenObject, (int)Toy_Blast.GamePlay.TweenTexture2DValues.POSITION, 1).target(target.X, target.Y).ease(TweenEquations.easeInSine))
                    .push(Tween.to(_tweenObject, (int)Toy_Blast.GamePlay.TweenTexture2DValues.SCALE, 1).target(scale, scale).ease(TweenEquations.easeInSine))
                    .end().start(tweenManager);
            
        }
        public void Update_Point(TweenAccesors.TweenTexture2D _tweenObject, Vector2 target)
        {

            // Unlike Update_Power, this starts from the object's current state. It scales to 1
            // over 1 s, then moves to target while fading to alpha 0 over 0.75 s.
            TweenEngine.Timeline.createSequence()
                     .push(Tween.to(_tweenObject, (int)Toy_Blast.GamePlay.TweenTexture2DValues.SCALE, 1f).target(1f, 1f).ease(TweenEquations.easeOutBack))
                    .beginParallel()
                    .push(Tween.to(_tweenObject, (int)Toy_Blast.GamePlay.TweenTexture2DValues.POSITION, .75f).target(target.X, target.Y).ease(TweenEquations.easeInSine))
                    .push(Tween.to(_tweenObject, (int)Toy_Blast.GamePlay.TweenTexture2DValues.ALPHA, .75f).target(0).ease(TweenEquations.easeInSine))
                    .end().start(tweenManager);
            
        }
        public void UpdateTween(TweenAccesors.TweenTexture2D _tweenObject, int _accessor, float duration, Vector2 _targetPosition, TweenEquation _equation)
        {
            // Same as the vector UpdateTween above, but the caller chooses the easing equation
            // instead of the object's own.
            Tween.to(_tweenObject, _accessor, duration).ease(_equation)
                .target(_targetPosition.X, _targetPosition.Y)
                .start(tweenManager);
        }
        public void UpdateHand(TweenAccesors.TweenTexture2D _tweenObject, Vector2 target, bool isRotateBlock=false)
        {
            // Scale is forced to 0.5 first, so both branches start from that size.
            _tweenObject.setScale(.5f, .5f);
            // With isRotateBlock, the scale swings between 0.5 and 0.3 each second as a yoyo,
            // repeated 100 times. Otherwise a 2 s parallel pass moves to target in 1 s while alpha
            // falls to 0.1, and that pass repeats 100 times.
            if(isRotateBlock)
                Tween.to(_tweenObject, (int)Toy_Blast.GamePlay.TweenTexture2DValues.SCALE, 1).target(.3f, .3f).ease(TweenEquations.easeNone)
                    .Delay(0)
                    .repeatYoyo(100, 0)
                  .start(tweenManager);
            else 
            TweenEngine.Timeline.createParallel().beginParallel()
            .push(Tween.to(_tweenObject, (int)Toy_Blast.GamePlay.TweenTexture2DValues.POSITION, 1).target(target.X, target.Y).ease(TweenEquations.easeNone))
            .push(Tween.to(_tweenObject, (int)Toy_Blast.GamePlay.TweenTexture2DValues.ALPHA, 2).target(.1f, .1f).ease(TweenEquations.easeNone))
            .end()
            .Delay(0)
                .repeat(100, 0)
            .start(tweenManager);
            
        }
        #endregion

        protected override void UnloadContent()
        {
            base.UnloadContent();
        }

        public bool IsClickBackKey(Rectangle _backButton) 
        {
            // Hit-tests the current gesture1 position against the button, in camera space.
            if (checkPoints(_backButton))
            {
                return true;
            }
            return false;
        }
        #region Methods

        /// <summary>
        /// Property to get GameSCreens list
        /// </summary>
        public List<GameScreen> screenList
        {
            get
            {
                // Returns the shared static list itself, so changes made through it affect every
                // screen lookup.
                return gameScreens;
            }
        }

        /// <summary>
        /// Method to set the GameScreen active and draw/update it
        /// </summary>
        /// <param name="ScreenInstance">GameScreen to be drawn/updated</param>
        /// <param name="isPreviousScreenFaded">If earlier screen needs a faded sreen on top of it set this to true else false</param>
        /// <param name="isWordListAlwaysUpdates">if list of words to be always updated before entering the screen</param>
        public void setCurrentScreen(GameScreen ScreenInstance, bool isPreviousScreenFaded= false, bool isWordListAlwaysUpdates = false)
        {

            //sets the previous screen to faded screen to be drawn
            if(isPreviousScreenFaded == true)
            {
                if (isPreviousScreenFaded == true)
                {
                    // The screen being left becomes the backdrop. It stays in gameScreens, and
                    // Draw paints it beneath the new screen while only the new screen updates.
                    fadedGameScreen = drawableGameScreen;
                }
            }
            //removes the faded screen from the list
            else
            {
                fadedGameScreen = null;
            }

            // if current GameScreen is not among the screenList i.e, one time ScreenInstance then it will be initialized otherwise it will simply work in normal fashion
            if (!gameScreens.Contains(ScreenInstance))
            {
                // First-time setup, in this order: the screen joins the list, gets its manager
                // reference, loads content, and then runs Initialize. LoadContent can therefore
                // use screenManager, and Initialize can use the loaded content.
                gameScreens.Add(ScreenInstance);
                ScreenInstance.screenManager = this;
                ScreenInstance.LoadContent();
                updateableGameScreen = ScreenInstance;
                updateableGameScreen.Initialize();


                if (updateableGameScreen.wordsList.Count == 0)
                {

                }


            }
            // These steps run on every switch, for new and known screens alike. Per-visit state
            // belongs in ReInitialize, while Initialize runs only the first time a screen is
            // registered.
            updateableGameScreen = ScreenInstance;
            drawableGameScreen = updateableGameScreen;
            updateableGameScreen.myGestureType = drawableGameScreen.myGestureType;
            updateableGameScreen.ReInitialize();
            updateableGameScreen.SetAdRectangle();
            isScreenChange = true;
            // Immersive mode is reapplied on every switch, then the bottom banner is shown or
            // hidden according to the new screen's flags.
            Do_full_screen();
            UpdateAds(updateableGameScreen.isTopAdAvailable, updateableGameScreen.isBottomAdAvailable);
        }
        /// <summary>
        /// method which brings fadded screen to drawable screen and vice verca
        /// </summary>
        public void swapScreen()
        {
            // Does nothing when there is no backdrop. Otherwise the backdrop becomes current
            // again, and the screen that was on top stops being drawn and updated but stays in
            // gameScreens. ReInitialize is not called here, so the restored screen keeps the state
            // it had.
            if (fadedGameScreen != null)
            {
                updateableGameScreen = fadedGameScreen;
                updateableGameScreen.SetAdRectangle();
                updateableGameScreen.myGestureType = fadedGameScreen.myGestureType;
                drawableGameScreen = updateableGameScreen;
                fadedGameScreen = null;
                isScreenChange = true;
                UpdateAds(updateableGameScreen.isTopAdAvailable, updateableGameScreen.isBottomAdAvailable);
                Do_full_screen();
            }
        }

        public void UpdateAds(bool isTopAd, bool isBottomAd)
        {
            // Invisible keeps the banner layout's space in the Android view hierarchy but shows
            // nothing.
            if (isBottomAd)
                _activity.layoutBottom.Visibility = ViewStates.Visible;
            else
                _activity.layoutBottom.Visibility = ViewStates.Invisible;
        }
        public bool checkPoints(Rectangle rectangle)
        {
            // Maps the touch into virtual coordinates and rounds to int; Convert.ToInt32 rounds
            // halves to even, so 10.5 becomes 10. Rectangle.Contains then counts the left and top
            // edges as inside and the right and bottom edges as outside.
            Vector2 p = _camera.ScreenToWorld(gesture1.Position);
            return rectangle.Contains(Convert.ToInt32(p.X), Convert.ToInt32(p.Y));
        }
        public bool checkPoints(Vector2 position, int assets_width, int assets_height)
        {
            Vector2 p = _camera.ScreenToWorld(gesture1.Position);
            // All four comparisons are strict, so edges miss. For example, position (100, 200)
            // with size 50x40 accepts only 100 < x < 150 and 200 < y < 240.
            if (p.X > position.X && p.X < (position.X + assets_width) && p.Y > position.Y && p.Y < (position.Y + assets_height)) {
           
                return true;
            }
            return false;

         }
        public bool checkPoints(Rectangle rectangle,Vector2 tappingPos)
        {

            // Uses the given screen position instead of gesture1 and tests the float point without
            // rounding.
            Vector2 p = _camera.ScreenToWorld(tappingPos);
            return rectangle.Contains(p.X, p.Y);
         }

        /// <summary>
        /// Simpler method to instantiate Rectangle
        /// </summary>
        /// <param name="x">x position of rectangle</param>
        /// <param name="y">y position of rectangle</param>
        /// <param name="width">width of rectangle</param>
        /// <param name="height">height of rectangle</param>
        /// <returns>Rectangle Object</returns>
        public static Rectangle Rectangle(int x, int y, int width, int height)
        {
            // Fills the shared rect and returns it by value, which avoids constructing a new
            // Rectangle at each call site.
            rect.X = x;
            rect.Y = y;
            rect.Width = width;
            rect.Height = height;
            return rect;
        }

        /// <summary>
        /// Shared scratch vector for the static Vector2 helper. Each call returns a copy of it, as
        /// with Rectangle.
        /// </summary>
        static Vector2 vect = new Vector2(0, 0);
        public static Vector2 Vector2(float x, float y)
        {
            vect.X = x;
            vect.Y = y;
            return vect;
        }

        /// <summary>
        /// Fade the Screen on passed percentage
        /// </summary>
        /// <param name="fading_percentage">percentage value</param>
        public void fade(float fading_percentage)
        {
            // Opens its own batch without the camera matrix, so it must be called outside Draw's
            // Begin and End, since SpriteBatch throws on a second Begin. A fading_percentage of 50
            // draws black at alpha 0.5 over the whole viewport.
            spriteBatch.Begin();

            spriteBatch.Draw(blank, fadedRect, Color.Black * (fading_percentage / 100.0f));
            spriteBatch.End();
        }

        #endregion

        public bool isClickOnAd()
        {
            // Returns true whenever the tap lands on adProviderRectangle of a screen with server
            // ads, even if ClickURL is empty or nothing can open it. It returns false only if an
            // exception is thrown while opening the link.
            if (updateableGameScreen.isServerAdAvailable)
            {

                if (checkPoints(adProviderRectangle) == true)
                {
                    try
                    {
                        if (_bannerAd.ClickURL != null && _bannerAd.ClickURL != "")
                        {

                            Android.Net.Uri uri = Android.Net.Uri.Parse(_bannerAd.ClickURL);
                            Android.Content.Intent intent = new Android.Content.Intent(Intent.ActionView, uri);
                            // Starts an activity only when PackageManager finds at least one app
                            // that handles the VIEW intent for the URL.
                            if (Activity1._instance.PackageManager.QueryIntentActivities(intent, 0).Count > 0)
                            {
                                Activity1._instance.StartActivity(intent);
                            }
                        }
                        return true;
                    }
                    catch
                    {
                    }
                }
            }
            return false;
        }
        public void onBackKey()
        {

            //For Main screen to show exit message
            if (updateableGameScreen == MainPage.Instance)
            {
                // Only the main page asks to leave the app; every other screen is handled in-game.
                ShowExitDialog();
            }
            else if (updateableGameScreen != LevelPage.Instance && updateableGameScreen != SplashScreen.Instance&&!Toy_Blast.GamePlay.isGameSummaryPage )
            {
                //Show message dialog
                if (fadedGameScreen == null)
                {
                    // Opens MessageBox over the current screen, which becomes the faded backdrop.
                    setCurrentScreen(MessageBox.Instance, true);

                }
                else if (updateableGameScreen == RewardVideoPopUp.Instance || updateableGameScreen == Toy_Blast.BuyScreen.Instance)
                {
                    // With a backdrop present, the reward pop-up and the buy screen do not swap
                    // back here; GamePlay handles the close.
                    Toy_Blast.GamePlay.Instance.UserClosedVideoWithoutReward();
                }
                else
                {
                    // Any other overlay closes by making its backdrop current again.
                    swapScreen();
                }
            }
            else if(updateableGameScreen == LevelPage.Instance)
            {
               // LevelPage handles its own back key. SplashScreen matches no branch, so the back
               // key is ignored there.
               LevelPage.Instance.onBackKey();
            }
            else if (Toy_Blast.GamePlay.isGameSummaryPage)
            {
                // The flag is cleared before switching so the next back press is not treated as
                // leaving the summary again.
                Toy_Blast.GamePlay.isGameSummaryPage = false;

                setCurrentScreen(LevelPage.Instance);
            }
            

        }
        private void ShowExitDialog()
        {

            // The dialog cannot be cancelled. Yes moves the task to the back rather than finishing
            // the activity, and No reapplies the immersive flags. It is shown on the UI thread
            // because this method runs from the game loop.
            AlertDialog.Builder alert = new AlertDialog.Builder(Activity1._instance);
            alert.SetTitle("Do you want to exit ?");
            alert.SetPositiveButton("Yes", (senderAlert, args) =>
            {

                Game.Activity.MoveTaskToBack(true);
            });
            alert.SetNegativeButton("No", (senderAlert, args) =>
            {
                Do_full_screen();

            });
            alert.SetCancelable(false);
            alert.SetOnCancelListener(_activity);
            _activity.RunOnUiThread(() =>
            {
                alert.Show();
            });
        }
        public void Do_full_screen()
        {
            // ORs the flags into the current value, so flags already set stay set. ImmersiveSticky
            // with HideNavigation and Fullscreen keeps the system bars hidden until the user
            // swipes, and then they reappear only briefly.
            int uiVisibilityImmersive = (int)_activity.Window.DecorView.SystemUiVisibility;
            uiVisibilityImmersive |= (int)SystemUiFlags.LowProfile;
            uiVisibilityImmersive |= (int)SystemUiFlags.Fullscreen;
            uiVisibilityImmersive |= (int)SystemUiFlags.HideNavigation;
            uiVisibilityImmersive |= (int)SystemUiFlags.ImmersiveSticky;
            _activity.Window.DecorView.SystemUiVisibility = (StatusBarVisibility)uiVisibilityImmersive;
        }

        private ParticleEngine waterBubbles;
        public MyCamera.Camera2D _camera;
        public SkeletonRenderer skeletonRenderer;
        /// <summary>
        /// Passes the level from ShowInterstitialAd on the game thread to ShowFullScreenAd on the
        /// UI thread.
        /// </summary>
        int currentLevel;
        int MaxLevelFromLocalDevice;
        int MaxLevelNumberFromServer;
        private bool showInterstitial;
        /// <summary>
        /// Static, so other code can raise it without a manager reference. The next timer tick
        /// clears it and starts a reward load.
        /// </summary>
        public static bool can_load_reward_video;
    }
}
