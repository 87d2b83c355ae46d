// Stands in for the (unserved) tween engine library: sequences and parallel groups of tweens.
using System;
using System.Collections.Generic;

namespace TweenEngine
{
    public sealed class Timeline : BaseTween<Timeline>
    {
        readonly bool isParallel;
        readonly List<BaseTween> children = new List<BaseTween>();
        readonly Timeline parent;
        Timeline current;
        float[] offsets;
        int iteration;

        Timeline(bool parallel, Timeline parent)
        {
            isParallel = parallel;
            this.parent = parent;
            current = this;
        }

        public static Timeline createSequence()
        {
            return new Timeline(false, null);
        }

        public static Timeline createParallel()
        {
            return new Timeline(true, null);
        }

        public Timeline push(Tween tween)
        {
            current.children.Add(tween);
            return this;
        }

        public Timeline beginSequence()
        {
            return begin(false);
        }

        public Timeline beginParallel()
        {
            return begin(true);
        }

        /// <summary>
        /// Past the outermost group this leaves current null, so a later push fails with
        /// NullReferenceException; the library throws at once on an end() with nothing to end.
        /// </summary>
        public Timeline end()
        {
            current = current.parent;
            return this;
        }

        Timeline begin(bool parallel)
        {
            Timeline child = new Timeline(parallel, current);
            current.children.Add(child);
            current = child;
            return this;
        }

        internal override float iterationDuration()
        {
            float total = 0;
            foreach (BaseTween child in children)
            {
                total = isParallel ? Math.Max(total, child.fullDuration()) : total + child.fullDuration();
            }
            return total;
        }

        internal override void killTarget(object target)
        {
            // The timeline itself runs on to its end.
            foreach (BaseTween child in children)
            {
                child.killTarget(target);
            }
        }

        internal override void reset()
        {
            isFinished = false;
            iteration = 0;
            foreach (BaseTween child in children)
            {
                child.reset();
            }
        }

        internal override void seek(float t)
        {
            if (isFinished || t < delay)
            {
                return;
            }
            if (offsets == null)
            {
                offsets = new float[children.Count];
                float offset = 0;
                for (int i = 0; i < children.Count; i++)
                {
                    offsets[i] = isParallel ? 0 : offset;
                    offset += children[i].fullDuration();
                }
            }
            float local = t - delay;
            bool done = local >= activeDuration();
            float period = iterationDuration() + repeatDelay;
            // repeatYoyo sets isYoyo, but iterations here always replay forwards; the library
            // plays a yoyo timeline's odd iterations backwards.
            int target = done ? repeatCount : Math.Min((int)(local / period), repeatCount);
            while (iteration < target)
            {
                seekChildren(float.PositiveInfinity);
                foreach (BaseTween child in children)
                {
                    child.reset();
                }
                iteration++;
            }
            seekChildren(done ? float.PositiveInfinity : local - target * period);
            if (done)
            {
                complete();
            }
        }

        void seekChildren(float t)
        {
            for (int i = 0; i < children.Count; i++)
            {
                children[i].seek(t - offsets[i]);
            }
        }
    }
}
