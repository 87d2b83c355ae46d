// Stands in for the Spine runtime's AnimationState: advances each track's time, loops, and raises Complete.
using System;
using System.Collections.Generic;

namespace Spine
{
    public class AnimationStateData
    {
        public SkeletonData SkeletonData { get; private set; }

        public AnimationStateData(SkeletonData skeletonData)
        {
            SkeletonData = skeletonData;
        }
    }

    public class TrackEntry
    {
        public int TrackIndex { get; internal set; }
        public Animation Animation { get; internal set; }
        public bool Loop { get; set; }
        public float TrackTime { get; set; }
        internal bool completed;
    }

    public class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);

        // Raised at the end of each loop, or once at the end of a track that does not loop.
        public event TrackEntryDelegate Complete;

        private readonly List<TrackEntry> tracks = new List<TrackEntry>();

        public AnimationStateData Data { get; private set; }

        public AnimationState(AnimationStateData data)
        {
            Data = data;
        }

        /// <summary>
        /// Clears silently; Spine's ClearTracks raises End for each cleared entry.
        /// </summary>
        public void ClearTracks()
        {
            tracks.Clear();
        }

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            Animation animation = Data.SkeletonData.FindAnimation(animationName);
            if (animation == null)
                throw new ArgumentException("Animation not found: " + animationName);
            return SetAnimation(trackIndex, animation, loop);
        }

        public TrackEntry SetAnimation(int trackIndex, Animation animation, bool loop)
        {
            while (tracks.Count <= trackIndex)
                tracks.Add(null);
            TrackEntry entry = new TrackEntry { TrackIndex = trackIndex, Animation = animation, Loop = loop };
            tracks[trackIndex] = entry;
            return entry;
        }

        /// <summary>
        /// Complete fires from Update here; Spine queues it while Apply runs and raises it there,
        /// so handlers run at a different point in the frame.
        /// </summary>
        public void Update(float delta)
        {
            for (int i = 0; i < tracks.Count; i++)
            {
                TrackEntry entry = tracks[i];
                if (entry == null)
                    continue;
                float last = entry.TrackTime;
                entry.TrackTime += delta;
                float duration = entry.Animation.Duration;
                bool complete;
                if (entry.Loop)
                    complete = duration == 0 || (int)(entry.TrackTime / duration) > (int)(last / duration);
                else
                    complete = !entry.completed && entry.TrackTime >= duration;
                if (complete)
                {
                    entry.completed = true;
                    if (Complete != null)
                        Complete(entry);
                }
            }
        }

        // Poses nothing: the skeletons here have no bones to move.
        public bool Apply(Skeleton skeleton)
        {
            return tracks.Exists(t => t != null);
        }
    }
}
