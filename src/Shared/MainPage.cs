/*
 * Holds the saved progress in static fields that the rest of the game reads and changes.
 * GetCScoreList loads them once from DatabaseHelperClass, and the store methods write them back
 * during play. The same class is also the main menu screen. LoadContent fetches the textures,
 * Initialize lays out the Play, effects and music buttons from their sizes, and Update turns taps
 * into a move to LevelPage or a toggled setting that is saved at once. Level stars live on the
 * singleton, so the static methods reach them through Instance.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using MonoGame.Extended.BitmapFonts;
using DBHelper;
using Toy_Blast;

namespace Shared
{
    /// <summary>
    /// The main menu after the splash, and the store of the saved progress and settings.
    /// </summary>
    public sealed class MainPage : GameScreen
    {
        #region Store

        /// <summary>
        /// Coins the player holds; they are saved by storeLevelAndTotalScore, or together with a
        /// booster count by UpdateDatabaseInfo.
        /// </summary>
        public static int TotalCoins;
        // The highest unlocked level, counted from 1.
        public static int LevelNumber = 1;
        /// <summary>
        /// Counts of boosters 0 to 4, indexed by PowerId; row 5 of tblPower is not loaded into this
        /// array.
        /// </summary>
        public static int[] _power_count = new int[5];
        // [0] effects, [1] music (0 means on), [2] rate prompt allowed when 0.
        public static int[] settingArray = new int[3];
        public static Random ran = new Random();

        // Best stars of each of the 288 levels, [level - 1].
        public int[] adventure_starList_ = new int[288];

        /// <summary>
        /// Reads the saved progress into the store. Runs once, before any screen exists.
        /// </summary>
        public static void GetCScoreList()
        {
            // ReadGameInfo returns null until CreateDatabase has seeded row 1, so CreateDatabase
            // must have run first or the next line throws.
            DatabaseHelperClass dbh = new DatabaseHelperClass();
            tblGame game = dbh.ReadGameInfo();
            LevelNumber = game.LevelNumber;
            TotalCoins = game.TotalCoins;
            settingArray[0] = game.Effects;
            settingArray[1] = game.Music;
            settingArray[2] = game.Rate;

            foreach (tblPower power in dbh.ReadPowerInfo())
            {
                // PowerId 5 and above are skipped because the array holds five boosters.
                // GamePlay.Instance.is_power_active uses the same index, and a stored 1 means
                // active.
                if (power.PowerId < _power_count.Length)
                {
                    _power_count[power.PowerId] = power.Count;
                    GamePlay.Instance.is_power_active[power.PowerId] = power.IsActive == 1;
                }
            }

            foreach (tblStar star in dbh.ReadAllLevelInfo())
            {
                // Rows outside 1 to 288 are ignored; level N goes to index N - 1.
                if (star.Level >= 1 && star.Level <= Instance.adventure_starList_.Length)
                {
                    Instance.adventure_starList_[star.Level - 1] = star.Star;
                }
            }
        }

        /// <summary>
        /// Any exception from the write is swallowed, so a failed save changes only the in-memory
        /// values. Column 2 saves the count with the coins; column 4 saves value as the active
        /// flag.
        /// </summary>
        public static void UpdateDatabaseInfo(int powerId, int value, int column, int coins)
        {
            try
            {
                new DatabaseHelperClass().UpdatePowerInfo(powerId, column, value + "", coins + "");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Mode 1 (a level won) saves the unlocked level and the coins, mode 2 (a reward) the coins.
        /// </summary>
        public static void storeLevelAndTotalScore(int mode, int totalCoins)
        {
            DatabaseHelperClass dbh = new DatabaseHelperClass();
            // Any mode other than 1 saves only the coins. Mode 1 writes the static LevelNumber, so
            // the caller must raise it before calling.
            if (mode == 1)
            {
                dbh.UpdateLevelAndCoins(LevelNumber, totalCoins);
            }
            else
            {
                dbh.UpdateCoins(totalCoins);
            }
        }

        /// <summary>
        /// Keeps the best stars and the best score of the level just won.
        /// </summary>
        public static void storeCoinForLevel()
        {
            int level = GamePlay.levelNumber;
            // Stars never drop: 3 stored and 2 in this run keeps 3.
            int star = Math.Max(Instance.adventure_starList_[level - 1], GamePlay.levelStar);
            Instance.adventure_starList_[level - 1] = star;

            DatabaseHelperClass dbh = new DatabaseHelperClass();
            tblStar old = dbh.ReadLevelInfo(level);
            // A first win, with no row yet, stores this run's score; otherwise the higher score is
            // kept, so an old 1500 and a new 1200 keep 1500. The level must be 1 to 288, or the
            // array index above throws.
            int score = old == null ? GamePlay.levelScore : Math.Max(old.Score, GamePlay.levelScore);
            dbh.UpdateLevelInfo(level, star, score);
        }

        public static void storeSettings()
        {
            new DatabaseHelperClass().UpdateSettings(settingArray[0], settingArray[1], settingArray[2]);
        }

        #endregion

        static MainPage mainPage;

        public Texture2D button;
        Texture2D _background, _logo;
        Texture2D[] _effects = new Texture2D[2];
        Texture2D[] _music = new Texture2D[2];

        Rectangle _playRect, _effectsRect, _musicRect;

        MainPage()
        {
            isTopAdAvailable = false;
            isBottomAdAvailable = false;
            isServerAdAvailable = false;
            myGestureType = GestureType.Tap;
        }

        /// <summary>
        /// Created on first access, so GetCScoreList can fill the star list before the screen is
        /// loaded.
        /// </summary>
        public static MainPage Instance
        {
            get
            {
                if (mainPage == null)
                {
                    mainPage = new MainPage();
                }
                return mainPage;
            }
        }

        public override void LoadContent()
        {
            _background = LoadAsset<Texture2D>("MainPage\\background");
            _logo = LoadAsset<Texture2D>("wave_logo");
            button = LoadAsset<Texture2D>("MainPage\\play");
            _effects[0] = LoadAsset<Texture2D>("MainPage\\sound_on");
            _effects[1] = LoadAsset<Texture2D>("MainPage\\sound_off");
            _music[0] = LoadAsset<Texture2D>("MainPage\\music_on");
            _music[1] = LoadAsset<Texture2D>("MainPage\\music_off");
            base.LoadContent();
        }

        public override void Initialize()
        {
            // Needs the textures from LoadContent, so it must run after it. With a 720-wide screen
            // and a 300-wide button, Play sits at x 210. The two icons sit 40 pixels either side
            // of the centre at y 640.
            _playRect = new Rectangle((Device_Width - button.Width) / 2, 480, button.Width, button.Height);
            _effectsRect = new Rectangle(Device_Width / 2 - 40 - _effects[0].Width, 640, _effects[0].Width, _effects[0].Height);
            _musicRect = new Rectangle(Device_Width / 2 + 40, 640, _music[0].Width, _music[0].Height);
            base.Initialize();
        }

        public override void Update(GameTime gameTime)
        {
            // Reads every pending gesture this frame. gesture is stored on ScreenManager, so
            // checkPoints tests this tap.
            while (TouchPanel.IsGestureAvailable)
            {
                gesture = TouchPanel.ReadGesture();
                if (gesture.GestureType != GestureType.Tap)
                {
                    continue;
                }
                if (screenManager.checkPoints(_playRect))
                {
                    AudioManager.PlaySound("click");
                    screenManager.setCurrentScreen(LevelPage.Instance);
                    // Stops reading so no later gesture of this frame acts on a screen that is no
                    // longer current.
                    break;
                }
                else if (screenManager.checkPoints(_effectsRect))
                {
                    // Flips effects between 0 (on) and 1 (off). Turning them off stops the sounds
                    // already playing before the click is requested.
                    settingArray[0] = settingArray[0] == 0 ? 1 : 0;
                    if (settingArray[0] == 1)
                    {
                        AudioManager.StopSounds();
                    }
                    AudioManager.PlaySound("click");
                    storeSettings();
                }
                else if (screenManager.checkPoints(_musicRect))
                {
                    AudioManager.PlaySound("click");
                    // Music is toggled after the click; turning it on restarts the "music" track
                    // looping. Each toggle is saved at once.
                    if (settingArray[1] == 0)
                    {
                        AudioManager.StopMusic();
                        settingArray[1] = 1;
                    }
                    else
                    {
                        settingArray[1] = 0;
                        AudioManager.PlayMusic("music", true);
                    }
                    storeSettings();
                }
            }
            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            spriteBatch.Draw(_background, new Rectangle(0, 0, Device_Width, Device_Height), Color.White);
            spriteBatch.Draw(_logo, new Vector2(Device_Width / 2, 240), null, Color.White, 0, new Vector2(_logo.Width / 2, _logo.Height / 2), .6f, SpriteEffects.None, 0);
            spriteBatch.Draw(button, _playRect, Color.White);
            // The label is drawn at half size, so half its measured width is centred. A 300-wide
            // button and a 120-wide text put the label 120 pixels in from the left edge.
            spriteBatch.DrawString(NEW_FONT, "Play", new Vector2(_playRect.X + (_playRect.Width - 0.5f * NEW_FONT.MeasureString("Play").Width) / 2, _playRect.Y + (_playRect.Height - 0.5f * NEW_FONT.MeasureString("Play").Height) / 2), Color.White, 0, new Vector2(0, 0), 0.5f, SpriteEffects.None, 0);
            // Index 0 is the "on" icon, which matches the setting where 0 means on.
            spriteBatch.Draw(_effects[settingArray[0] == 0 ? 0 : 1], _effectsRect, Color.White);
            spriteBatch.Draw(_music[settingArray[1] == 0 ? 0 : 1], _musicRect, Color.White);
            base.Draw(gameTime);
        }
    }
}
