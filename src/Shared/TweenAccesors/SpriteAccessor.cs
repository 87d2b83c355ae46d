/*
 * Lets the tween engine read and write a TweenTexture2D as float arrays, one tween type per
 * property. getValues fills returnValues and returns how many floats it wrote, which is 2 for
 * position and scale and 1 for rotation and transparency. setValues reads that many floats back.
 */
using Microsoft.Xna.Framework;
using TweenEngine;

namespace TweenAccesors
{
    /// <summary>
    /// Tween types of a TweenTexture2D: 1 position, 3 scale, 4 rotation, 5 transparency.
    /// </summary>
    public class SpriteAccessor : TweenAccessor<TweenTexture2D>
    {
        public int getValues(TweenTexture2D target, int tweenType, float[] returnValues)
        {
            switch (tweenType)
            {
                case 1:
                    Vector2 position = target.getPosition();
                    returnValues[0] = position.X;
                    returnValues[1] = position.Y;
                    return 2;
                case 3:
                    returnValues[0] = target.getScaleX();
                    returnValues[1] = target.getScaleY();
                    return 2;
                case 4:
                    returnValues[0] = target.getRotation();
                    return 1;
                case 5:
                    returnValues[0] = target.getTransparency();
                    return 1;
            }
            // Any other type, 2 included, writes nothing and reports no values.
            return 0;
        }

        /// <summary>
        /// An unknown type is ignored, leaving the sprite unchanged.
        /// </summary>
        public void setValues(TweenTexture2D target, int tweenType, float[] newValues)
        {
            switch (tweenType)
            {
                case 1:
                    target.setPosition(newValues[0], newValues[1]);
                    break;
                case 3:
                    target.setScale(newValues[0], newValues[1]);
                    break;
                case 4:
                    target.setRotation(newValues[0]);
                    break;
                case 5:
                    target.setTransparency(newValues[0]);
                    break;
            }
        }
    }
}
