// Stands in for MonoGame.Extended's BitmapFont: a wrapper around a SpriteFont, loaded through the ContentManager.
using System.Drawing;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace MonoGame.Extended.BitmapFonts
{
    public class BitmapFont
    {
        internal readonly SpriteFont Font;

        internal BitmapFont(SpriteFont font)
        {
            Font = font;
        }

        public SizeF MeasureString(string text)
        {
            Microsoft.Xna.Framework.Vector2 size = Font.MeasureString(text);
            return new SizeF(size.X, size.Y);
        }
    }

    // The .xnb of a font holds only the name of the SpriteFont asset it wraps.
    internal class BitmapFontReader : ContentTypeReader<BitmapFont>
    {
        protected override BitmapFont Read(ContentReader input, BitmapFont existingInstance)
        {
            return new BitmapFont(input.ReadExternalReference<SpriteFont>());
        }
    }
}
