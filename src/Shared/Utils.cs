/*
 * Thin factories over the XNA Vector2, Rectangle and Color constructors; ColorUpdate takes integer
 * channels on the 0–255 scale.
 */
using Microsoft.Xna.Framework;

namespace Shared
{
    public static class Utils
    {
        public static Vector2 Vector2(float x, float y)
        {
            return new Vector2(x, y);
        }

        public static Rectangle Rectangle(int x, int y, int width, int height)
        {
            return new Rectangle(x, y, width, height);
        }

        public static Color ColorUpdate(int r, int g, int b, int a)
        {
            return new Color(r, g, b, a);
        }
    }
}
