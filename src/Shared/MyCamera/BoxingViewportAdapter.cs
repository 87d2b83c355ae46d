/*
 * Keeps the GraphicsDevice viewport at the largest centred box with the virtual aspect ratio that
 * fits the back buffer, and recomputes it on every window size change. GetScaleMatrix then gives
 * the scale from virtual coordinates to that box.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MyCamera.ViewportAdapters
{
    /// <summary>
    /// Fits the virtual screen into the window at a uniform scale, centred, with black bars on
    /// the sides that are left over.
    /// </summary>
    public class BoxingViewportAdapter
    {
        readonly GameWindow window;
        readonly GraphicsDevice graphicsDevice;

        public int VirtualWidth { get; private set; }
        public int VirtualHeight { get; private set; }

        public BoxingViewportAdapter(GameWindow window, GraphicsDevice graphicsDevice, int virtualWidth, int virtualHeight)
        {
            this.window = window;
            this.graphicsDevice = graphicsDevice;
            VirtualWidth = virtualWidth;
            VirtualHeight = virtualHeight;
            window.ClientSizeChanged += OnClientSizeChanged;
            Reset();
        }

        public Viewport Viewport
        {
            get { return graphicsDevice.Viewport; }
        }

        void OnClientSizeChanged(object sender, EventArgs e)
        {
            Reset();
        }

        public void Reset()
        {
            int width = graphicsDevice.PresentationParameters.BackBufferWidth;
            int height = graphicsDevice.PresentationParameters.BackBufferHeight;
            // The smaller of the two ratios is used so both sides fit. A 1080x2340 buffer and a
            // 720x1280 screen give 1.5, a 1080x1920 box, and bars of 210 at top and bottom.
            float scale = Math.Min((float)width / VirtualWidth, (float)height / VirtualHeight);
            int boxWidth = (int)(VirtualWidth * scale + 0.5f);
            int boxHeight = (int)(VirtualHeight * scale + 0.5f);
            graphicsDevice.Viewport = new Viewport((width - boxWidth) / 2, (height - boxHeight) / 2, boxWidth, boxHeight);
        }

        public Matrix GetScaleMatrix()
        {
            // Uses the rounded viewport size, so the x and y factors can differ slightly from the
            // scale in Reset.
            return Matrix.CreateScale((float)Viewport.Width / VirtualWidth, (float)Viewport.Height / VirtualHeight, 1f);
        }
    }
}
