using Microsoft.Xna.Framework.Graphics;
using Toy_Blast;
using Toy_Blast.Code_Files.Fixed_Items;

namespace Panda_Farm_Rescue.Toy_Blast_Mode.Fixed_Items
{
    /// <summary>
    /// Loads up over Cannon_1, _2 and _3; the third hit fires three acorns (Move_Beach) onto plain
    /// blocks of the board.
    /// </summary>
    class Canon : FixedGrid
    {
        private static readonly string[] stages = { "Fixed_Canon_One", "Fixed_Canon_Two", "Fixed_Canon_Three" };

        public Canon(int _row, int _col, string _matrix_value) : base(_row, _col, _matrix_value)
        {
        }

        protected override bool Hit(string _color)
        {
            charge++;
            if (charge == 3)
            {
                charge = 0;
                Shared.AudioManager.PlaySound("Missle");
                launch_piece = "Move_Beach";
            }
            return true;
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            DrawMapped(spriteBatch, stages[charge], position, 1f);
        }
    }
}
