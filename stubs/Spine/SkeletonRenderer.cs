// Stands in for the Spine runtime's SkeletonRenderer: a skeleton is not drawn, so it draws nothing.
using Microsoft.Xna.Framework.Graphics;

namespace Spine
{
    public class SkeletonRenderer
    {
        public bool PremultipliedAlpha { get; set; }

        public SkeletonRenderer(GraphicsDevice device)
        {
        }

        public void Begin()
        {
        }

        public void Draw(Skeleton skeleton)
        {
        }

        public void End()
        {
        }
    }
}
