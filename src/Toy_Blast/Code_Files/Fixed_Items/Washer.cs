/*
 * Counts hits in the base class's charge field; on the third it sets charge back to 0 and has
 * GamePlay shoot three bubbles from the cell centre.
 */
using Microsoft.Xna.Framework.Graphics;
using Toy_Blast;
using Toy_Blast.Code_Files.Fixed_Items;

namespace Panda_Farm_Rescue.Toy_Blast_Mode.Fixed_Items
{
    /// <summary>
    /// Every third hit blows three bubbles onto pieces of the board.
    /// </summary>
    class Washer : FixedGrid
    {
        public Washer(int _row, int _col, string _matrix_value) : base(_row, _col, _matrix_value)
        {
        }

        /// <summary>
        /// Always returns true, so the base CheckForAdjacent shakes the washer on every hit of any
        /// colour.
        /// </summary>
        protected override bool Hit(string _color)
        {
            charge++;
            if (charge == 3)
            {
                charge = 0;
                GamePlay.Instance.ShootBubbles(position, 3);
            }
            return true;
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            DrawFrame(spriteBatch, GamePlay.Instance._assets[13], "Washer", position, 1f);
        }

        public override void DrawUpperLayer(SpriteBatch spriteBatch)
        {
            // charge is only 0, 1 or 2 here, since the third hit resets it, so at most two bubbles
            // show.
            DrawCharge(spriteBatch, "Bubble", charge, 0.2f);
        }
    }
}
