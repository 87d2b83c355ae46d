using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Shared;
using Toy_Blast.Code_Files;

namespace Toy_Blast
{
    /// <summary>
    /// What the generators and soap put on the board: bubbles and new pieces.
    /// </summary>
    sealed partial class GamePlay : GameScreen
    {
        /// <summary>
        /// Blows up to count bubbles from start onto random falling pieces that have none and
        /// are not already a bubble's target.
        /// </summary>
        public void ShootBubbles(Vector2 start, int count)
        {
            List<Point> free = new List<Point>();
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < cols; j++)
                {
                    if (_matrix[i, j][0] == 'M' && !_Bubble_matrix[i, j] && items_to_shoot.FindIndex(b => b.row == i && b.col == j) == -1)
                        free.Add(new Point(i, j));
                }
            }
            for (int k = 0; k < count && free.Count > 0; k++)
            {
                int pick = ran.Next(0, free.Count);
                items_to_shoot.Add(new Bubble_Shoot(start, free[pick].X, free[pick].Y, k * 0.15f));
                free.RemoveAt(pick);
            }
        }

        /// <summary>
        /// Turns up to count random plain blocks into piece. Called while the board is at rest,
        /// so it looks for a match again afterwards.
        /// </summary>
        public void LaunchPieces(string piece, int count)
        {
            List<Point> free = new List<Point>();
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < cols; j++)
                {
                    if (CheckSimpleBlock(i, j))
                        free.Add(new Point(i, j));
                }
            }
            for (int k = 0; k < count && free.Count > 0; k++)
            {
                int pick = ran.Next(0, free.Count);
                _matrix[free[pick].X, free[pick].Y] = piece;
                _listOfSpineAnimations.Add(new SpineAnimation(Vector2(leftGap + free[pick].Y * imageWidth + imageWidth / 2, upperGap + free[pick].X * imageHeight + imageHeight / 2),
                    "special_general", "special_general", true, false));
                free.RemoveAt(pick);
            }
            is_Match_Available();
        }
    }
}
