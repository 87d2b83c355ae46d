/*
 * Every public constructor passes to the private one, which keeps the origin and texture indexes
 * and emits 12 particles at once. The name, type, target_index and is_loop arguments are not used;
 * the string constructors take textures 0 to 3. Update or ContinuousUpdate moves the particles
 * once a frame, and Draw fades each by the life it has left.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Toy_Blast.Code_Files
{
    /// <summary>
    /// A burst of particles (textures from GamePlay._particle) thrown out from one point; it
    /// removes itself from GamePlay._supernova_particle_effects once every particle has faded.
    /// ContinuousUpdate keeps emitting instead (the timer-bomb fuse).
    /// </summary>
    class SuperNova_Particle_Effect
    {
        class Particle
        {
            public Texture2D texture;
            public Vector2 position, velocity;
            public int life;
        }

        /// <summary>
        /// Frames a particle lives and the divisor of its fade: alpha is 1 when emitted and falls
        /// by 1/30 each move.
        /// </summary>
        const int Life = 30;
        List<Particle> particles = new List<Particle>();
        Vector2 origin;
        int[] textures;

        public SuperNova_Particle_Effect(string name, Vector2 position)
            : this(position, new int[] { 0, 1, 2, 3 })
        {
        }

        public SuperNova_Particle_Effect(int type, int row, int col, int[] particle_index)
            : this(CellCentre(row, col), particle_index)
        {
        }

        public SuperNova_Particle_Effect(int type, Vector2 position, int[] particle_index)
            : this(position, particle_index)
        {
        }

        public SuperNova_Particle_Effect(string target_index, int row, int col, bool is_loop)
            : this(CellCentre(row, col), new int[] { 0, 1, 2, 3 })
        {
        }

        private SuperNova_Particle_Effect(Vector2 position, int[] particle_index)
        {
            origin = position;
            textures = particle_index;
            for (int i = 0; i < 12; i++)
                Emit();
        }

        private static Vector2 CellCentre(int row, int col)
        {
            return new Vector2(GamePlay.leftGap + col * GamePlay.imageWidth + GamePlay.imageWidth / 2, GamePlay.upperGap + row * GamePlay.imageHeight + GamePlay.imageHeight / 2);
        }

        private void Emit()
        {
            // Random direction over the whole circle, at 1.5 to 4.5 pixels a frame.
            float angle = (float)(GamePlay.ran.NextDouble() * MathHelper.TwoPi);
            float speed = 1.5f + (float)GamePlay.ran.NextDouble() * 3f;
            // Textures cycle through the index array by the particle's place in the list: with {
            // 0, 1, 2, 3 }, particles 0, 4 and 8 take texture 0.
            particles.Add(new Particle
            {
                texture = GamePlay.Instance._particle[textures[particles.Count % textures.Length]],
                position = origin,
                velocity = new Vector2((float)System.Math.Cos(angle), (float)System.Math.Sin(angle)) * speed,
                life = Life
            });
        }

        private void Move()
        {
            // Walks backwards so RemoveAt does not skip the particle after a removed one.
            for (int i = particles.Count - 1; i >= 0; i--)
            {
                particles[i].position += particles[i].velocity;
                // A pull of 0.15 a frame bends the burst downward.
                particles[i].velocity.Y += 0.15f;
                // Pre-decrement: a particle emitted with life 30 leaves on its 30th move.
                if (--particles[i].life <= 0)
                    particles.RemoveAt(i);
            }
        }

        public void Update(GameTime gameTime, int index)
        {
            Move();
            // index must be this effect's current place in _supernova_particle_effects; a
            // continuous effect never removes itself this way.
            if (particles.Count == 0)
                GamePlay.Instance._supernova_particle_effects.RemoveAt(index);
        }

        public void ContinuousUpdate(GameTime gameTime)
        {
            Move();
            // At most one particle a frame while fewer than 12 remain; the first 12 all die on the
            // same move, after which emission spreads one a frame.
            if (particles.Count < 12)
                Emit();
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            for (int i = 0; i < particles.Count; i++)
            {
                Particle p = particles[i];
                // Scale 12 / texture width draws each particle 12 pixels wide, whatever its
                // texture size, centred on its position.
                spriteBatch.Draw(p.texture, p.position, null, Color.White * ((float)p.life / Life), 0f, new Vector2(p.texture.Width / 2, p.texture.Height / 2), 12f / p.texture.Width, SpriteEffects.None, 0);
            }
        }
    }
}
