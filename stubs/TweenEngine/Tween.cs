// Stands in for the (unserved) tween engine library: a tween of one target's values.
using System;
using System.Collections.Generic;

namespace TweenEngine
{
    public sealed class Tween : BaseTween<Tween>
    {
        sealed class Accessor
        {
            public Func<object, int, float[], int> get;
            public Action<object, int, float[]> set;
        }

        static readonly Dictionary<Type, Accessor> accessors = new Dictionary<Type, Accessor>();
        static int waypointsLimit;

        readonly object targetObject;
        readonly int type;
        readonly float duration;
        TweenEquation equation;
        readonly List<float> targets = new List<float>();
        bool isRelative;
        readonly List<float[]> waypoints = new List<float[]>();

        Accessor accessor;
        bool isInitialized;
        float[] startValues;
        float[] endValues;
        float[] buffer;

        Tween(object target, int type, float duration)
        {
            targetObject = target;
            this.type = type;
            this.duration = duration;
        }

        public static void registerAccessor<T>(Type someClass, TweenAccessor<T> defaultAccessor)
        {
            accessors[someClass] = new Accessor
            {
                get = (o, t, v) => defaultAccessor.getValues((T)o, t, v),
                set = (o, t, v) => defaultAccessor.setValues((T)o, t, v)
            };
        }

        public static void setWaypointsLimit(int limit)
        {
            waypointsLimit = limit;
        }

        public static Tween to(object target, int tweenType, float duration)
        {
            return new Tween(target, tweenType, duration);
        }

        // Sets the values at once when started.
        public static Tween set(object target, int tweenType)
        {
            return new Tween(target, tweenType, 0);
        }

        public Tween target(float targetValue)
        {
            return setTargets(false, targetValue);
        }

        public Tween target(float targetValue1, float targetValue2)
        {
            return setTargets(false, targetValue1, targetValue2);
        }

        // The target is the start value (read when the tween begins) plus this.
        public Tween targetRelative(float targetValue)
        {
            return setTargets(true, targetValue);
        }

        public Tween ease(TweenEquation easeEquation)
        {
            equation = easeEquation;
            return this;
        }

        public Tween waypoint(float targetValue1, float targetValue2)
        {
            if (waypoints.Count >= waypointsLimit)
            {
                throw new InvalidOperationException("Waypoints limit reached: " + waypointsLimit);
            }
            waypoints.Add(new float[] { targetValue1, targetValue2 });
            return this;
        }

        Tween setTargets(bool relative, params float[] values)
        {
            targets.Clear();
            targets.AddRange(values);
            isRelative = relative;
            return this;
        }

        internal override float iterationDuration()
        {
            return duration;
        }

        internal override void killTarget(object target)
        {
            if (ReferenceEquals(targetObject, target))
            {
                isKilled = true;
            }
        }

        internal override void reset()
        {
            isFinished = false;
        }

        internal override void seek(float t)
        {
            if (isKilled || isFinished || t < delay)
            {
                return;
            }
            if (!isInitialized)
            {
                initialize();
            }
            float local = t - delay;
            if (local >= activeDuration())
            {
                write(isYoyo && repeatCount % 2 == 1 ? startValues : endValues);
                complete();
                return;
            }
            float period = duration + repeatDelay;
            int iteration = Math.Min((int)(local / period), repeatCount);
            float within = local - iteration * period;
            bool backwards = isYoyo && iteration % 2 == 1;
            if (within >= duration)
            {
                write(backwards ? startValues : endValues);
                return;
            }
            float linear = within / duration;
            float eased = compute(backwards ? 1 - linear : linear);
            for (int i = 0; i < buffer.Length; i++)
            {
                buffer[i] = waypoints.Count == 0
                    ? startValues[i] + (endValues[i] - startValues[i]) * eased
                    : pathValue(i, eased);
            }
            accessor.set(targetObject, type, buffer);
        }

        // Reads the start values and fixes the end values, when the delay has passed.
        void initialize()
        {
            Type t = targetObject.GetType();
            // Walks only the target's class and its base classes, and only once the delay has
            // passed; the library also accepts a target that itself implements TweenAccessor, and
            // reports a missing accessor when the tween is built on start.
            while (!accessors.TryGetValue(t, out accessor))
            {
                t = t.BaseType;
                if (t == null)
                {
                    throw new InvalidOperationException("No accessor registered for " + targetObject.GetType());
                }
            }
            float[] values = new float[Math.Max(4, targets.Count)];
            int count = accessor.get(targetObject, type, values);
            startValues = new float[count];
            endValues = new float[count];
            buffer = new float[count];
            for (int i = 0; i < count; i++)
            {
                startValues[i] = values[i];
                if (i >= targets.Count)
                {
                    endValues[i] = values[i];
                }
                else
                {
                    endValues[i] = isRelative ? values[i] + targets[i] : targets[i];
                }
            }
            isInitialized = true;
        }

        float compute(float t)
        {
            // Without ease() the progress stays linear; the library's tweens default to
            // Quad.INOUT.
            return equation == null ? t : equation.compute(t);
        }

        void write(float[] values)
        {
            Array.Copy(values, buffer, buffer.Length);
            accessor.set(targetObject, type, buffer);
        }

        // Catmull-Rom spline through start, waypoints and end for value i, at t spread over the path.
        float pathValue(int i, float t)
        {
            int last = waypoints.Count + 1;
            float s = t * last;
            int segment = Math.Max(0, Math.Min((int)Math.Floor(s), last - 1));
            float u = s - segment;
            float p0 = point(i, Math.Max(segment - 1, 0));
            float p1 = point(i, segment);
            float p2 = point(i, segment + 1);
            float p3 = point(i, Math.Min(segment + 2, last));
            return 0.5f * (2 * p1 + (p2 - p0) * u + (2 * p0 - 5 * p1 + 4 * p2 - p3) * u * u
                + (3 * p1 - p0 - 3 * p2 + p3) * u * u * u);
        }

        float point(int i, int index)
        {
            if (index == 0)
            {
                return startValues[i];
            }
            if (index > waypoints.Count)
            {
                return endValues[i];
            }
            float[] wp = waypoints[index - 1];
            return i < wp.Length ? wp[i] : endValues[i];
        }
    }
}
