/*
 * A Spine-animated character that walks sideways across the screen. The constructor picks the walk
 * direction from the side it starts on, then builds the skeleton and its looping walk animation.
 * Update moves the position, copies it onto the skeleton and advances the animation. Draw must be
 * called while the caller's SpriteBatch is open, because it ends that batch to render the skeleton
 * and then reopens it with the camera view.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Toy_Blast;
using Path = System.IO.Path;
using Spine;

namespace Shared
{
    class PetRun : StaticThing
    {

        private Skeleton skeleton;
        private AnimationState state;
        private string Toy_Name;
        private bool isChangeAnimation = false;
        private int[] _animation_index;

        private Vector2 _position;
        private string direction;
        private float speed;

        public PetRun(string toy_name, float x,float y)
        {
            Toy_Name = toy_name;
            direction = "Left";
            speed = 5;
            _position = new Vector2(x, y);
            bool isFlip = false;
            // Starting left of centre means walking right, with the skeleton mirrored and moved 50
            // pixels further in. For example, on a 1080-wide screen x = 300 is below 540, so the
            // pet walks right from 350.
            if (x<ScreenManager._instance.device_width/2)
            {
                direction = "Right";
                isFlip =true;
                _position.X += 50;
            }
            LoadSpine(isFlip);
        }

        void LoadSpine(bool isFlip)
        {

            // The skeleton data is looked up by name, so Toy_Name must be a key that is already
            // present in GamePlay's skeleton data.
            skeleton = new Skeleton(GamePlay.Instance._skeletonData[Toy_Name]);
            skeleton.FlipX = isFlip;
            AnimationStateData stateData = new AnimationStateData(skeleton.Data);
            state = new AnimationState(stateData);
            state.Complete += State_Complete;
            state.ClearTracks();
            state.SetAnimation(0, "walk", true);
        }

        private void State_Complete(TrackEntry trackEntry)
        {


        }

        public void Update(float dt,int remove)
        {
            if (direction == "Left")
            {
                // Each call moves the pet a fixed 5 pixels, whatever dt is. The pet stops just
                // inside 100 pixels past either edge: at X = -96, the step to -101 is refused.
                if(_position.X- speed>-100)
                _position.X -= speed;
            }
            else
            {
                if (_position.X + speed < ScreenManager._instance.device_width+100)
                    _position.X += speed;
            }
            skeleton.X = _position.X;
            skeleton.Y = _position.Y;

            // Spine's AnimationState works in seconds, so dt is treated as milliseconds. Apply has
            // to come after Update and before UpdateWorldTransform so the bones take this frame's
            // pose.
            state.Update(dt / 1000);
            state.Apply(skeleton);
            skeleton.UpdateWorldTransform();
            return;
        }
        public void Draw( SpriteBatch spriteBatch,ScreenManager screenManager)
        {
            spriteBatch.End();

            screenManager.skeletonRenderer.Begin();
            screenManager.skeletonRenderer.Draw(skeleton);
            screenManager.skeletonRenderer.End();
            var viewMatrix = screenManager._camera.GetViewMatrix(Vector2.Zero);
            spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null, null, viewMatrix);
            
        }

        void state_Complete(AnimationState state, int trackIndex, int loopCount)
        {
           
                if (Toy_Name == "panda" && trackIndex == 1)
                {
                    isChangeAnimation = false;
                    state.ClearTracks();
                    state.SetAnimation(0, state.Data.SkeletonData.Animations.Items[1], false);
                }
            
        }
    }
}
