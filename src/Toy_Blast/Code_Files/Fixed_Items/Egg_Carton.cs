/*
 * Counts hits in FixedGrid's charge. On the third hit it resets the count to 0, sets launch_piece
 * to the egg piece, and always reports the hit as taken. Draw paints the carton's atlas frame, and
 * DrawUpperLayer passes the current charge, 0 to 2, to DrawCharge with the egg frame.
 */
using Microsoft.Xna.Framework.Graphics;
using Toy_Blast;
using Toy_Blast.Code_Files.Fixed_Items;

namespace Panda_Farm_Rescue.Toy_Blast_Mode.Fixed_Items
{
    /// <summary>
    /// Every third hit lays three Easter eggs onto plain blocks of the board.
    /// </summary>
    class Egg_Carton : FixedGrid
    {
        public Egg_Carton(int _row, int _col, string _matrix_value) : base(_row, _col, _matrix_value)
        {
        }

        protected override bool Hit(string _color)
        {
            charge++;
            if (charge == 3)
            {
                charge = 0;
                launch_piece = "Move_Easter_Egg";
            }
            return true;
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            DrawFrame(spriteBatch, GamePlay.Instance._assets[13], "Egg_Carton", position, 1f);
        }

        public override void DrawUpperLayer(SpriteBatch spriteBatch)
        {
            DrawCharge(spriteBatch, "Easter_Egg", charge, 0.2f);
        }
    }
}
