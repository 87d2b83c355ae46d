using Microsoft.Xna.Framework;

namespace Toy_Blast
{
    /// <summary>
    /// Holds the spot of the board-wide particle effect; GamePlay keeps it and nothing reads it.
    /// </summary>
    class Particle_Animation
    {
        public Vector2 position;

        public Particle_Animation(Vector2 position)
        {
            this.position = position;
        }
    }
}
