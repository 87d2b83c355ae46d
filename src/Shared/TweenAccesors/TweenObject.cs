using Microsoft.Xna.Framework;
using TweenEngine;

namespace TweenAccesors
{
    /// <summary>
    /// A tweened point (Vector2Accessor) with the easing the screens pass along with it.
    /// </summary>
    public class TweenObject
    {
        public Vector2 Location;
        public TweenEquation Equation = TweenEquations.easeNone;

        public TweenObject()
        {
        }
    }
}
