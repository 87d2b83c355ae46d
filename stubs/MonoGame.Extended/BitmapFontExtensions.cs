// Stands in for MonoGame.Extended's BitmapFontExtensions: draws a BitmapFont through its SpriteFont.
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MonoGame.Extended.BitmapFonts
{
    public static class BitmapFontExtensions
    {
        // The callers never pass a clip rectangle, so it is not applied.
        public static void DrawString(this SpriteBatch spriteBatch, BitmapFont font, string text, Vector2 position, Color color,
            float rotation, Vector2 origin, float scale, SpriteEffects effects, float layerDepth, Rectangle? clippingRectangle = null)
        {
            spriteBatch.DrawString(font.Font, text, position, color, rotation, origin, scale, effects, layerDepth);
        }

        public static void DrawString(this SpriteBatch spriteBatch, BitmapFont font, string text, Vector2 position, Color color,
            float rotation, Vector2 origin, Vector2 scale, SpriteEffects effects, float layerDepth, Rectangle? clippingRectangle = null)
        {
            spriteBatch.DrawString(font.Font, text, position, color, rotation, origin, scale, effects, layerDepth);
        }
    }
}
