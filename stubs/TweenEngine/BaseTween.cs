// Stands in for the (unserved) tween engine library: common base of Tween and Timeline, callbacks, accessors.
using System;

namespace TweenEngine
{
    public interface IBaseTween
    {
    }

    // Gets and sets the tweened values of one target class; tweenType picks which values.
    public interface TweenAccessor<T>
    {
        int getValues(T target, int tweenType, float[] returnValues);

        void setValues(T target, int tweenType, float[] newValues);
    }

    public abstract class TweenCallback
    {
        public const int COMPLETE = 8;

        public abstract void onEvent(int type, IBaseTween source);
    }

    // Timing shared by tweens and timelines. Time runs from the start, the delay included.
    public abstract class BaseTween : IBaseTween
    {
        internal float delay;
        internal float repeatDelay;
        internal int repeatCount;
        internal bool isYoyo;
        internal TweenCallback callback;
        internal bool isFinished;
        internal bool isKilled;
        float time;

        internal BaseTween()
        {
        }

        // Length of one iteration.
        internal abstract float iterationDuration();

        // Brings the values to local time t (t counts from the start, before the delay).
        internal abstract void seek(float t);

        internal abstract void killTarget(object target);

        // Makes it ready to run again (a repeating parent timeline).
        internal abstract void reset();

        internal float activeDuration()
        {
            return iterationDuration() * (repeatCount + 1) + repeatDelay * repeatCount;
        }

        internal float fullDuration()
        {
            return delay + activeDuration();
        }

        internal void advance(float delta)
        {
            time += delta;
            seek(time);
        }

        internal void complete()
        {
            isFinished = true;
            if (callback != null)
            {
                callback.onEvent(TweenCallback.COMPLETE, this);
            }
        }
    }

    public abstract class BaseTween<T> : BaseTween where T : BaseTween<T>
    {
        internal BaseTween()
        {
        }

        public T start(TweenManager manager)
        {
            manager.add(this);
            return (T)this;
        }

        // Adds to the delay; works before and after start, until the first update.
        public T Delay(float delay)
        {
            this.delay += delay;
            return (T)this;
        }

        public T repeat(int count, float delay)
        {
            repeatCount = count;
            repeatDelay = delay;
            isYoyo = false;
            return (T)this;
        }

        // Odd iterations run backwards.
        public T repeatYoyo(int count, float delay)
        {
            repeatCount = count;
            repeatDelay = delay;
            isYoyo = true;
            return (T)this;
        }

        // Called with COMPLETE once, after the last iteration.
        public T setCallback(TweenCallback callback)
        {
            this.callback = callback;
            return (T)this;
        }
    }
}
