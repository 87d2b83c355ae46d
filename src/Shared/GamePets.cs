using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Spine;
using Toy_Blast;

namespace Shared
{
    /// <summary>
    /// A Spine character that loops its first animation (the board girl, the tutorial hand).
    /// </summary>
    class GamePets
    {
        private Skeleton skeleton;
        private AnimationState state;

        public GamePets(string skeleton_name)
        {
            skeleton = new Skeleton(GamePlay.Instance._skeletonData[skeleton_name]);
            state = new AnimationState(new AnimationStateData(skeleton.Data));
        }

        public void Initialize()
        {
            state.ClearTracks();
            state.SetAnimation(0, skeleton.Data.Animations.Items[0], true);
        }

        /// <summary>
        /// dt is in milliseconds.
        /// </summary>
        public void Update(float dt)
        {
            state.Update(dt / 1000);
            state.Apply(skeleton);
        }

        public void Draw(SpriteBatch spriteBatch, float x, float y)
        {
            Penguin_Rescue.SpineAnimation.DrawSkeleton(spriteBatch, GamePlay.Instance.screenManager, skeleton, new Vector2(x, y));
        }
    }
}
