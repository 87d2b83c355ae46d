using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Bubbles
{
    /// <summary>
    /// One bubble: it drifts by its velocity each frame until its time to live runs out.
    /// </summary>
    public class Particle
    {
        public Texture2D Texture;
        public Vector2 Position;
        public Vector2 Velocity;
        public float Scale;
        public int TTL;

        public Particle(Texture2D texture, Vector2 position, Vector2 velocity, float scale, int ttl)
        {
            Texture = texture;
            Position = position;
            Velocity = velocity;
            Scale = scale;
            TTL = ttl;
        }

        public void Update()
        {
            TTL--;
            Position += Velocity;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // Bubbles fade out over their last 60 frames.
            float alpha = TTL < 60 ? TTL / 60f : 1f;
            spriteBatch.Draw(Texture, Position, null, Color.White * (0.6f * alpha), 0f, new Vector2(Texture.Width / 2, Texture.Height / 2), Scale, SpriteEffects.None, 0f);
        }
    }
}
