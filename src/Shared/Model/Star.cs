/*
 * Animates one star. Movement counts frames, plays the star sound once when the count reaches the
 * delay, and from then on eases the scale from three times the star's scale down to it over 12
 * frames. Draw shows nothing before the delay. Reset restarts the whole sequence with a new delay
 * and sound number.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Toy_Blast;

namespace Shared.Model
{
    /// <summary>
    /// A star of the level-complete panel: hidden for its delay (in frames), then stamped down
    /// from a large size to its own scale, with its star sound.
    /// </summary>
    public class Star
    {
        const float StartScale = 3f;
        const int StampFrames = 12;

        Vector2 position;
        float scale;
        float rotation;
        int delay;
        int index;
        int starNumber;
        int frame;
        float currentScale;

        public Star(Vector2 position, float scale, float rotation, int delay, int index)
        {
            this.position = position;
            this.scale = scale;
            this.rotation = rotation;
            this.delay = delay;
            this.index = index;
            // The sound number is 1 until a caller resets it with its own.
            Reset(delay, 1);
        }

        public void Reset(int delay, int starNumber)
        {
            this.delay = delay;
            this.starNumber = starNumber;
            frame = 0;
            currentScale = StartScale * scale;
        }

        public void SetPosition(int x, int y)
        {
            position = new Vector2(x, y);
        }

        public void Movement(GameTime gameTime)
        {
            frame++;
            // This is true on only one frame per Reset, and never for a delay below 1.
            if (frame == delay)
            {
                AudioManager.PlaySound("achieve_star" + starNumber);
            }
            if (frame >= delay)
            {
                // With scale 1, six frames past the delay gives t = 0.5 and a drawn scale of 2;
                // from 12 frames on, the scale stays at 1.
                float t = MathHelper.Min(1f, (frame - delay) / (float)StampFrames);
                currentScale = MathHelper.Lerp(StartScale * scale, scale, t);
            }
        }

        public void Draw(SpriteBatch spriteBatch, Vector2 offset)
        {
            if (frame < delay)
            {
                return;
            }
            // The texture is chosen by index from GamePlay's assets, and offset is added to the
            // stored position.
            Texture2D texture = GamePlay.Instance._assets[index];
            spriteBatch.Draw(texture, position + offset, null, Color.White, rotation, new Vector2(texture.Width / 2, texture.Height / 2), currentScale, SpriteEffects.None, 0f);
        }
    }
}
