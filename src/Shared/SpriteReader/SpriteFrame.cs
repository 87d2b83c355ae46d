using System.Globalization;
using Microsoft.Xna.Framework;

namespace SpriteReader
{
    /// <summary>
    /// One frame of a texture atlas, from a plist "frame" string "{{x,y},{w,h}}". Drawn as
    /// Draw(texture, position, _source, color, angle, center, scale ...), so the frame is centred
    /// on the position.
    /// </summary>
    public class SpriteFrame
    {
        public Rectangle _source;
        public float angle;
        public Vector2 center;

        /// <summary>
        /// A rotated frame is stored turned a quarter clockwise in the atlas: its region there is
        /// h wide and w high, and drawing it turned back a quarter (-90 degrees) shows it upright.
        /// The last two flags are passed by the callers (false, false) and nothing reads them.
        /// </summary>
        public SpriteFrame(string rect, bool rotated, bool a, bool b)
        {
            string[] numbers = rect.Replace("{", "").Replace("}", "").Split(',');
            int x = int.Parse(numbers[0].Trim(), CultureInfo.InvariantCulture);
            int y = int.Parse(numbers[1].Trim(), CultureInfo.InvariantCulture);
            int w = int.Parse(numbers[2].Trim(), CultureInfo.InvariantCulture);
            int h = int.Parse(numbers[3].Trim(), CultureInfo.InvariantCulture);
            if (rotated)
            {
                _source = new Rectangle(x, y, h, w);
                angle = -MathHelper.PiOver2;
            }
            else
            {
                _source = new Rectangle(x, y, w, h);
                angle = 0f;
            }
            center = new Vector2(_source.Width / 2f, _source.Height / 2f);
        }
    }
}
