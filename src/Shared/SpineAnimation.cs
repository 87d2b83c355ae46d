/*
 * Wraps one Spine Skeleton and its AnimationState, built by the private constructor that every
 * public constructor chains to, and then given a track-0 animation by index, by name or later
 * through Initialize. Each frame Update advances the state and poses the skeleton, and
 * UpdateForList also drops a finished one-shot from GamePlay's shared list. Draw and DrawUpper
 * split instances into two passes by is_upper. DrawSkeleton hands the frame to the screen
 * manager's skeleton renderer between spriteBatch.End and Begin. The global SpineAnimation
 * subclass only forwards the three public constructors.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Shared;
using Spine;
using Toy_Blast;
using Toy_Blast.Code_Files;

namespace Penguin_Rescue
{
    /// <summary>
    /// A Spine effect from GamePlay._skeletonData. A one-shot member of
    /// GamePlay._listOfSpineAnimations removes itself when its animation completes; the bonus
    /// ("chocolatetime") calls GamePlay.WinText, the big bomb ("tnt") starts its blast.
    /// </summary>
    class SpineAnimation
    {
        /// <summary>
        /// Board cell that only a "tnt" effect reads, when it queues its blast; callers set it.
        /// </summary>
        public int row, col;
        Skeleton skeleton;
        AnimationState state;
        Vector2 position;
        string skeleton_name;
        /// <summary>
        /// Reused by Initialize for each restart; the constructor that takes a name and flags
        /// leaves it false.
        /// </summary>
        bool loop;
        bool is_upper;
        /// <summary>
        /// Set only when a non-looping entry completes, and cleared by Initialize.
        /// </summary>
        bool is_complete;

        public SpineAnimation(Vector2 position, string skeleton_name, int a, int b, bool loop, int animation_index)
            : this(position, skeleton_name)
        {
            this.loop = loop;
            SetAnimation(0, animation_index, loop, a, b);
        }

        /// <summary>
        /// Plays no animation until Initialize or SetAnimation gives the state a track.
        /// </summary>
        public SpineAnimation(string skeleton_name, bool loop)
            : this(Vector2.Zero, skeleton_name)
        {
            this.loop = loop;
        }

        /// <summary>
        /// play starts animation_name at once (otherwise SetAnimation picks one); is_upper draws
        /// it above the header.
        /// </summary>
        public SpineAnimation(Vector2 position, string skeleton_name, string animation_name, bool play, bool is_upper)
            : this(position, skeleton_name)
        {
            this.is_upper = is_upper;
            if (play)
                state.SetAnimation(0, animation_name, false);
        }

        private SpineAnimation(Vector2 position, string skeleton_name)
        {
            this.position = position;
            this.skeleton_name = skeleton_name;
            // Each instance gets its own Skeleton and AnimationState, so several copies of one
            // effect animate independently.
            skeleton = new Skeleton(GamePlay.Instance._skeletonData[skeleton_name]);
            state = new AnimationState(new AnimationStateData(skeleton.Data));
            // Subscribed before any animation is set, so the first completion is not missed.
            state.Complete += State_Complete;
        }

        private void State_Complete(TrackEntry trackEntry)
        {
            // Spine raises Complete at the end of every loop of a looping entry; skipping those
            // means only a one-shot counts as finished.
            if (trackEntry.Loop)
                return;
            is_complete = true;
            if (skeleton_name == "chocolatetime")
                GamePlay.Instance.WinText();
        }

        public void SetAnimation(int track, int animation_index, bool loop, int a, int b)
        {
            // Picks the animation by its position in the skeleton data's list: index 0 is the
            // first animation, which is also the one Initialize restarts.
            state.SetAnimation(track, skeleton.Data.Animations.Items[animation_index], loop);
        }

        /// <summary>
        /// Restarts the first animation.
        /// </summary>
        public void Initialize(bool a, bool b)
        {
            is_complete = false;
            // Clearing the tracks first means the restart does not mix out of whatever entry was
            // still playing.
            state.ClearTracks();
            state.SetAnimation(0, skeleton.Data.Animations.Items[0], loop);
        }

        public void Update(GameTime gameTime)
        {
            state.Update((float)gameTime.ElapsedGameTime.TotalSeconds);
            // Apply must follow Update so the pose reflects the time that was just added.
            state.Apply(skeleton);
        }

        public void UpdateForList(GameTime gameTime)
        {
            Update(gameTime);
            // Checked after Update, which both advances and applies the state, so a completion
            // raised there removes the effect in the same frame.
            if (is_complete)
            {
                // The shared list holds the global subclass that the gameplay files construct, so
                // the instance is cast to it for the removal.
                GamePlay.Instance._listOfSpineAnimations.Remove((global::SpineAnimation)this);
                // A tnt effect queues its Big_Bomb_Blast at row and col only after its own
                // animation has played out.
                if (skeleton_name == "tnt")
                    GamePlay.Instance._list_Of_Merge_Power.Add(new Merge_Power_Action(row, col, "Big_Bomb_Blast"));
            }
        }

        public void UpdatePosition(GameTime gameTime)
        {
            Update(gameTime);
        }

        public void Draw(SpriteBatch spriteBatch, ScreenManager screenManager)
        {
            if (!is_upper)
                Draw(spriteBatch, screenManager, position);
        }

        public void DrawUpper(SpriteBatch spriteBatch, ScreenManager screenManager)
        {
            if (is_upper)
                Draw(spriteBatch, screenManager, position);
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch, ScreenManager screenManager, Vector2 position)
        {
            Draw(spriteBatch, screenManager, position);
        }

        public void Draw(SpriteBatch spriteBatch, ScreenManager screenManager, Vector2 position)
        {
            DrawSkeleton(spriteBatch, screenManager, skeleton, position);
        }

        /// <summary>
        /// Ends the caller's batch for the skeleton renderer and restarts it with the camera view,
        /// as PetRun does.
        /// </summary>
        internal static void DrawSkeleton(SpriteBatch spriteBatch, ScreenManager screenManager, Skeleton skeleton, Vector2 position)
        {
            skeleton.X = position.X;
            skeleton.Y = position.Y;
            // Recomputes bone world positions from the new root position; without this the
            // skeleton would draw where it was last posed.
            skeleton.UpdateWorldTransform();
            // The renderer draws with its own batch, so the caller's batch ends first; it restarts
            // with the camera view, and the nulls select MonoGame's default states.
            spriteBatch.End();
            screenManager.skeletonRenderer.Begin();
            screenManager.skeletonRenderer.Draw(skeleton);
            screenManager.skeletonRenderer.End();
            spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null, null, screenManager._camera.GetViewMatrix(Vector2.Zero));
        }
    }
}

/// <summary>
/// The unqualified name the gameplay files use.
/// </summary>
class SpineAnimation : Penguin_Rescue.SpineAnimation
{
    public SpineAnimation(Vector2 position, string skeleton_name, int a, int b, bool loop, int animation_index)
        : base(position, skeleton_name, a, b, loop, animation_index)
    {
    }

    public SpineAnimation(string skeleton_name, bool loop)
        : base(skeleton_name, loop)
    {
    }

    public SpineAnimation(Vector2 position, string skeleton_name, string animation_name, bool play, bool is_upper)
        : base(position, skeleton_name, animation_name, play, is_upper)
    {
    }
}
