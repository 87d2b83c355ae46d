// Stands in for the (unserved) tween engine library: runs the started tweens and timelines.
using System.Collections.Generic;

namespace TweenEngine
{
    public class TweenManager
    {
        readonly List<BaseTween> objects = new List<BaseTween>();

        internal void add(BaseTween obj)
        {
            objects.Add(obj);
        }

        public void update(float delta)
        {
            // Objects started from a callback during this loop begin with the next update.
            int count = objects.Count;
            for (int i = 0; i < count; i++)
            {
                objects[i].advance(delta);
            }
            objects.RemoveAll(o => o.isFinished || o.isKilled);
        }

        // Stops every tween of this target, also inside timelines, without callbacks.
        public void killTarget(object target)
        {
            foreach (BaseTween obj in objects)
            {
                obj.killTarget(target);
            }
        }
    }
}
