using Microsoft.Xna.Framework.Graphics;
using Toy_Blast;
using Toy_Blast.Code_Files.Fixed_Items;

namespace Panda_Farm_Rescue.Toy_Blast_Mode.Fixed_Items
{
    /// <summary>
    /// A coin frozen in ice that thaws one stage per hit; the third hit frees the coin, which
    /// flies to the "Fixed_Coin_Four" goal, and empties the cell.
    /// </summary>
    class FixedCoin : FixedGrid
    {
        private static readonly string[] stages = { "Fixed_Coin_One", "Fixed_Coin_Two", "Fixed_Coin_Three" };

        public FixedCoin(int _row, int _col, string _matrix_value) : base(_row, _col, _matrix_value)
        {
        }

        protected override bool Hit(string _color)
        {
            charge++;
            if (charge == 3)
            {
                int collect_index = -1;
                if (GamePlay.Instance.ResourcesToCollect("Fixed_Coin_Four", out collect_index))
                {
                    GamePlay.Instance._listOfCollect.Add(new Collect(position, collect_index));
                }
                GamePlay._matrix[row, col] = "Blank";
                is_done = true;
            }
            else
            {
                GamePlay.Instance.ice.PlaySound();
            }
            return true;
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            if (!is_done)
                DrawMapped(spriteBatch, stages[charge], position, 1f);
        }
    }
}
