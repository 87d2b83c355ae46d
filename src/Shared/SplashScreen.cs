/*
 * Shows a loading screen with a logo, a loading image and a percentage taken from the static
 * progressvalue, which this class only reads and resets. On content load it loads sounds, music
 * and the level page textures on the calling thread, then starts a background thread for the
 * gameplay assets. Once progressvalue reaches 100, Update starts the music, switches to the main
 * page and initialises feedback.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Shared;
using System.Threading;
using Android.Content;
using Shared.Helpers;
using Bubbles;
using MonoGame.Extended.BitmapFonts;


namespace Shared
{
    /// <summary>
    /// A singleton: the private constructor means Instance is the only way to get one.
    /// </summary>
    sealed class SplashScreen : GameScreen
    {
        public static int progressvalue;
        Texture2D Logo,loading;
        private static SplashScreen splashScreen;
        public static bool isSplash = false;
        bool LoadedAsset;
        SplashScreen()
        {
            // All ad flags are off, so setCurrentScreen hides the bottom banner while loading.
            isBottomAdAvailable = false;
            isTopAdAvailable = false;
            isServerAdAvailable = false;
        }

        public static SplashScreen Instance
        {
            get
            {
                if (splashScreen == null)
                {
                    splashScreen = new SplashScreen();
                }
                return splashScreen;
            }
        }

        public override void Initialize()
        {
            base.Initialize();
        }


        public override void LoadContent()
        {
            AudioManager.LoadSounds(screenManager.screenManagerContent);
            AudioManager.LoadMusic(screenManager.screenManagerContent);

            loading = LoadAsset<Texture2D>("loading");
            Logo = LoadAsset<Texture2D>("wave_logo");
            
            // Fills each slot of LevelPage's texture array by index, so slot 0 loads
            // "LevelPage\\0" and so on.
            for (int i = 0; i < LevelPage.Instance._textures.Length; i++)
            {
                LevelPage.Instance._textures[i] = LoadAsset<Texture2D>("LevelPage\\" + (i));
            }
            LevelPage.Instance.Load_Files_Per_Mode();
            LoadAssetOnBackgroundThread();

            base.LoadContent();
        }



        void LoadAssetOnBackgroundThread()
        {
            // GamePlay receives the manager before its loader starts, because that loader runs on
            // this new thread while the splash keeps drawing.
            new Thread((ThreadStart)delegate
            {

             Toy_Blast.GamePlay.Instance.screenManager = screenManager;
             Toy_Blast.GamePlay.Instance.LoadAssetOnThread();
            }).Start();
        }

        public override void Draw(GameTime gameTime)
        {
            spriteBatch.Draw(loading, Vector2((Device_Width - loading.Width) / 2, (Device_Height - loading.Height) / 2), Color.White);
            spriteBatch.Draw(Logo, Vector2(Device_Width / 2, Device_Height / 2), null, Color.White, 0, Vector2(Logo.Width / 2, Logo.Height / 2), .6f, SpriteEffects.None, 0);
            // The text is drawn at scale 0.5, so half its measured width is used for centring. On
            // a 480-wide screen with a measured width of 300, x = (480 - 150) / 2 = 165.
            spriteBatch.DrawString(NEW_FONT, "Loading..." + progressvalue + " %", Vector2((Device_Width - (.5f *NEW_FONT. MeasureString("Loading..." + progressvalue + " %").Width)) / 2 , 675), Color.DeepSkyBlue, 0, Vector2(0, 0), 0.5f, SpriteEffects.None, 0);
            base.Draw(gameTime);
        }
        public override void Update(GameTime gameTime)
        {
            // Using >= still triggers if progress passes 100. The reset to 0 stops this block from
            // running again on later frames.
            if (progressvalue >= 100)
            {
                AudioManager.PlayMusic("music", true);
                screenManager.setCurrentScreen(MainPage.Instance);
                FeedbackHelper.Default.Initialise(screenManager,false);
                progressvalue = 0;
            }
            base.Update(gameTime);
        }
    }
}
