using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Bubbles
{
    /// <summary>
    /// Water bubbles that rise from below the screen, drawn over every screen inside
    /// ScreenManager's batch (so Draw does not begin or end it).
    /// </summary>
    public class ParticleEngine
    {
        Random random = new Random();
        List<Particle> particles = new List<Particle>();
        List<Texture2D> textures;

        public Vector2 EmitterLocation;

        public ParticleEngine(List<Texture2D> textures, Vector2 emitterLocation)
        {
            this.textures = textures;
            EmitterLocation = emitterLocation;
        }

        public void Update()
        {
            // About three new bubbles a second, spread over the width around the emitter.
            if (random.Next(20) == 0)
            {
                particles.Add(GenerateNewParticle());
            }
            for (int i = particles.Count - 1; i >= 0; i--)
            {
                particles[i].Update();
                if (particles[i].TTL <= 0)
                {
                    particles.RemoveAt(i);
                }
            }
        }

        Particle GenerateNewParticle()
        {
            Texture2D texture = textures[random.Next(textures.Count)];
            Vector2 position = new Vector2(EmitterLocation.X + (float)(random.NextDouble() * 2 - 1) * EmitterLocation.X, EmitterLocation.Y);
            Vector2 velocity = new Vector2((float)(random.NextDouble() - 0.5) * 0.6f, -1f - (float)random.NextDouble() * 1.5f);
            float scale = 0.3f + (float)random.NextDouble() * 0.5f;
            // Long enough to rise out of the top of the screen at the slowest speed.
            int ttl = (int)(EmitterLocation.Y / -velocity.Y) + 30;
            return new Particle(texture, position, velocity, scale, ttl);
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            for (int i = 0; i < particles.Count; i++)
            {
                particles[i].Draw(spriteBatch);
            }
        }
    }
}
