using Shared;
using Toy_Blast.Code_Files;

namespace Toy_Blast
{
    sealed partial class GamePlay : GameScreen
    {
        /// <summary>
        /// Called by Merge_Power_Action when a bomb's grow tween ends.
        /// </summary>
        public void Merge_Power_Action_Start(string action, int row, int col, string color = "", bool canCheckForCollect = false)
        {
            if (action == "Bomb")
            {
                BombBlast(row, col, canCheckForCollect);
            }
            else if (action == "Big_Bomb_Blast")
            {
                BigBombGemDeletion(row, col);
            }
        }

        /// <summary>
        /// Two colour cubes together: every piece on the board is queued, nearest first, and
        /// Update drains the list through Block.Update while is_all_blast is set.
        /// </summary>
        void AllBlast(int row, int col)
        {
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < cols; j++)
                {
                    if (_matrix[i, j] != "None" && _matrix[i, j] != "Blank" && !_matrix[i, j].Contains("Move_Toy") && !InMatchedBlocks(i, j))
                    {
                        _listOfMatchedBlock.Add(new Block(i, j, ""));
                    }
                }
            }
            _listOfMatchedBlock.Sort((a, b) => (System.Math.Abs(a.Row - row) + System.Math.Abs(a.Col - col)).CompareTo(System.Math.Abs(b.Row - row) + System.Math.Abs(b.Col - col)));
        }
    }
}
