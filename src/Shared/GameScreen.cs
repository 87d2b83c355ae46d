using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using MonoGame.Extended.BitmapFonts;

namespace Shared
{
    /// <summary>
    /// Base of every screen. ScreenManager sets screenManager, then calls LoadContent and
    /// Initialize once, and ReInitialize and SetAdRectangle on every showing.
    /// </summary>
    public abstract class GameScreen
    {
        public ScreenManager screenManager;
        public bool isTopAdAvailable;
        public bool isBottomAdAvailable;
        public bool isServerAdAvailable;
        public List<string> wordsList = new List<string>();

        protected float Text_Scaling;
        protected bool IsButtonClicked;
        protected int ButtonNumber;

        GestureType _myGestureType;

        protected GameScreen()
        {
        }

        protected SpriteBatch spriteBatch
        {
            get { return screenManager.spriteBatch; }
        }

        protected int Device_Width
        {
            get { return screenManager.device_width; }
        }

        protected int Device_Height
        {
            get { return screenManager.device_height; }
        }

        public BitmapFont NEW_FONT
        {
            get { return screenManager._newFont; }
        }

        public BitmapFont Bitmap_Font
        {
            get { return screenManager._bitmapFont; }
        }

        // Hit tests (ScreenManager.checkPoints) read gesture1, so the gesture read by a screen
        // is stored there.
        protected GestureSample gesture
        {
            get { return ScreenManager.gesture1; }
            set { ScreenManager.gesture1 = value; }
        }

        // ScreenManager assigns this on every screen change; it enables the screen's gestures.
        public GestureType myGestureType
        {
            get { return _myGestureType; }
            set
            {
                _myGestureType = value;
                TouchPanel.EnabledGestures = value;
            }
        }

        protected T LoadAsset<T>(string name)
        {
            return screenManager.screenManagerContent.Load<T>(name);
        }

        protected Vector2 Vector2(float x, float y)
        {
            return Utils.Vector2(x, y);
        }

        protected Rectangle Rectangle(int x, int y, int width, int height)
        {
            return Utils.Rectangle(x, y, width, height);
        }

        protected Color ColorUpdate(int r, int g, int b, int a)
        {
            return Utils.ColorUpdate(r, g, b, a);
        }

        public virtual void Initialize()
        {
        }

        public virtual void ReInitialize()
        {
        }

        public virtual void LoadContent()
        {
        }

        public virtual void UnloadContent()
        {
        }

        public virtual void Update(GameTime gameTime)
        {
        }

        // Every screen calls this last: a screen with the house ad draws its image where a tap opens its
        // link (ScreenManager.isClickOnAd).
        public virtual void Draw(GameTime gameTime)
        {
            if (isServerAdAvailable)
            {
                spriteBatch.Draw(screenManager._bannerAd.AdImage, screenManager.adProviderRectangle, Color.White);
            }
        }

        public virtual void UpdateConfiguration()
        {
        }

        public virtual void SetAdRectangle()
        {
        }
    }
}
