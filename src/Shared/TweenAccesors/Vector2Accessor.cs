/*
 * Maps a TweenObject's Location to the tween engine's float arrays: type 0 is X alone, type 1 is Y
 * alone and type 2 is both. ValueType.scale (1) therefore drives Location.Y. getValues returns the
 * count it wrote; unknown types write nothing and return 0.
 */
using TweenEngine;

namespace TweenAccesors
{
    /// <summary>
    /// Tween types of a TweenObject: 0 Location.X, 1 Location.Y, 2 both.
    /// </summary>
    public class Vector2Accessor : TweenAccessor<TweenObject>
    {
        public int getValues(TweenObject target, int tweenType, float[] returnValues)
        {
            switch (tweenType)
            {
                case 0:
                    returnValues[0] = target.Location.X;
                    return 1;
                case 1:
                    returnValues[0] = target.Location.Y;
                    return 1;
                case 2:
                    returnValues[0] = target.Location.X;
                    returnValues[1] = target.Location.Y;
                    return 2;
            }
            return 0;
        }

        /// <summary>
        /// Unknown types leave Location unchanged.
        /// </summary>
        public void setValues(TweenObject target, int tweenType, float[] newValues)
        {
            switch (tweenType)
            {
                case 0:
                    target.Location.X = newValues[0];
                    break;
                case 1:
                    target.Location.Y = newValues[0];
                    break;
                case 2:
                    target.Location.X = newValues[0];
                    target.Location.Y = newValues[1];
                    break;
            }
        }
    }
}
