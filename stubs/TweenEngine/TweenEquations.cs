// Stands in for the (unserved) tween engine library: easing curves (Robert Penner's equations).
using System;

namespace TweenEngine
{
    public class TweenEquation
    {
        readonly Func<float, float> curve;

        internal TweenEquation(Func<float, float> curve)
        {
            this.curve = curve;
        }

        // t runs 0..1; exactly 0 at 0 and 1 at 1.
        internal float compute(float t)
        {
            // Input outside 0..1 is clamped here; the tween engine's curves take it as given.
            if (t <= 0)
            {
                return 0;
            }
            if (t >= 1)
            {
                return 1;
            }
            return curve(t);
        }
    }

    public static class TweenEquations
    {
        const float BackOvershoot = 1.70158f;

        public static readonly TweenEquation easeNone = new TweenEquation(t => t);

        public static readonly TweenEquation easeInSine = new TweenEquation(
            t => 1 - (float)Math.Cos(t * Math.PI / 2));

        public static readonly TweenEquation easeInBack = new TweenEquation(
            t => t * t * ((BackOvershoot + 1) * t - BackOvershoot));

        public static readonly TweenEquation easeOutBack = new TweenEquation(t =>
        {
            t -= 1;
            return t * t * ((BackOvershoot + 1) * t + BackOvershoot) + 1;
        });

        public static readonly TweenEquation easeOutBounce = new TweenEquation(t =>
        {
            if (t < 1 / 2.75f)
            {
                return 7.5625f * t * t;
            }
            if (t < 2 / 2.75f)
            {
                t -= 1.5f / 2.75f;
                return 7.5625f * t * t + 0.75f;
            }
            if (t < 2.5f / 2.75f)
            {
                t -= 2.25f / 2.75f;
                return 7.5625f * t * t + 0.9375f;
            }
            t -= 2.625f / 2.75f;
            return 7.5625f * t * t + 0.984375f;
        });

        // Amplitude 1, period 0.3.
        public static readonly TweenEquation easeOutElastic = new TweenEquation(t =>
        {
            const double p = 0.3;
            return (float)(Math.Pow(2, -10 * t) * Math.Sin((t - p / 4) * 2 * Math.PI / p) + 1);
        });

        // Amplitude 1, period 0.45.
        public static readonly TweenEquation easeInOutElastic = new TweenEquation(t =>
        {
            const double p = 0.45;
            double s = t * 2 - 1;
            double wave = Math.Sin((s - p / 4) * 2 * Math.PI / p);
            if (s < 0)
            {
                return (float)(-0.5 * Math.Pow(2, 10 * s) * wave);
            }
            return (float)(0.5 * Math.Pow(2, -10 * s) * wave + 1);
        });
    }
}
