using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MyCamera.ViewportAdapters;

namespace MyCamera
{
    /// <summary>
    /// A fixed camera over the virtual screen: zoom about its centre, then the adapter's scale.
    /// </summary>
    public class Camera2D
    {
        readonly BoxingViewportAdapter viewportAdapter;
        Vector2 origin;

        public float Zoom { get; set; }

        public Camera2D(BoxingViewportAdapter viewportAdapter)
        {
            this.viewportAdapter = viewportAdapter;
            origin = new Vector2(viewportAdapter.VirtualWidth / 2f, viewportAdapter.VirtualHeight / 2f);
            Zoom = 1f;
        }

        public Matrix GetViewMatrix()
        {
            return GetViewMatrix(Vector2.One);
        }

        // The camera never moves, so the parallax factor changes nothing.
        public Matrix GetViewMatrix(Vector2 parallaxFactor)
        {
            return Matrix.CreateTranslation(-origin.X, -origin.Y, 0f) *
                   Matrix.CreateScale(Zoom, Zoom, 1f) *
                   Matrix.CreateTranslation(origin.X, origin.Y, 0f) *
                   viewportAdapter.GetScaleMatrix();
        }

        /// <summary>
        /// Maps a window point to the virtual screen.
        /// </summary>
        public Vector2 ScreenToWorld(Vector2 screenPosition)
        {
            Viewport viewport = viewportAdapter.Viewport;
            return Vector2.Transform(screenPosition - new Vector2(viewport.X, viewport.Y), Matrix.Invert(GetViewMatrix()));
        }
    }
}
