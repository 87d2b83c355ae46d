using Microsoft.Xna.Framework.Graphics;
using Toy_Blast;
using Toy_Blast.Code_Files.Fixed_Items;

namespace Panda_Farm_Rescue.Toy_Blast_Mode.Fixed_Items
{
    /// <summary>
    /// A rocket toy on its pad, growing with each hit; every third hit launches it to the
    /// "Move_Toy_Five" goal and a new one stands on the pad.
    /// </summary>
    class LaunchPad : FixedGrid
    {
        public LaunchPad(int _row, int _col, string _matrix_value) : base(_row, _col, _matrix_value)
        {
        }

        protected override bool Hit(string _color)
        {
            charge++;
            if (charge == 3)
            {
                charge = 0;
                Shared.AudioManager.PlaySound("rocket");
                int collect_index = -1;
                if (GamePlay.Instance.ResourcesToCollect("Move_Toy_Five", out collect_index))
                {
                    GamePlay.Instance._listOfCollect.Add(new Collect(row, col, collect_index));
                }
            }
            return true;
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            DrawMapped(spriteBatch, "Move_Toy_Five", position, 0.7f + charge * 0.15f);
        }
    }
}
