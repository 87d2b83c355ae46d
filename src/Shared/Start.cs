using Microsoft.Xna.Framework;

namespace Shared
{
    /// <summary>
    /// The game that Activity1 creates: a 480x800 portrait screen driven by ScreenManager,
    /// starting on the splash screen.
    /// </summary>
    public class Start : Game
    {
        GraphicsDeviceManager graphics;
        ScreenManager screenManager;

        public Start()
        {
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 480;
            graphics.PreferredBackBufferHeight = 800;
            graphics.SupportedOrientations = DisplayOrientation.Portrait;
            Content.RootDirectory = "Content";

            screenManager = new ScreenManager(this);
            Components.Add(screenManager);
        }

        protected override void Initialize()
        {
            // Runs ScreenManager.Initialize and LoadContent; a screen must be set before the
            // first Update and Draw.
            base.Initialize();
            screenManager.setCurrentScreen(SplashScreen.Instance);
        }
    }
}
