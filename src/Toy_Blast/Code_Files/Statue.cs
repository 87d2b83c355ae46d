/*
 * Tracks a 2×2 ring obstacle whose top-left cell is (_row, _col) and which clears on its third
 * hit. CheckForAdjacent advances the ring from Fixed_Ring_One to Two to Three when the given cell
 * is one of its four cells. It advances at most once until Reset is called. On the hit at stage
 * Three, it registers a Ring collect if one is needed, marks all four cells Blank and returns
 * true. Draw shows the current stage at the corner shared by the four cells.
 */
using Android.Content.Res;
using MonoGame.Extended.ViewportAdapters;
using Microsoft.Xna.Framework.Graphics;
using Shared;
using Microsoft.Xna.Framework;
using Android.Content;
using Microsoft.Xna.Framework.Input;

namespace Toy_Blast.Code_Files
{
    class Statue : Shared.StaticThing
    {
        Vector2 position;
        string current_index;
        bool is_index_set;
        Point[] _listOfPoint = new Point[4];
        public Statue(int _row, int _col)
        {
            // Point.X holds the row and Point.Y the column, matching the checks and _matrix
            // indexing below.
            _listOfPoint[0] = new Point(_row, _col);
            _listOfPoint[1] = new Point(_row, _col + 1);
            _listOfPoint[2] = new Point(_row + 1, _col);
            _listOfPoint[3] = new Point(_row + 1, _col + 1);
            // The point where the four cells meet: one cell width and one cell height beyond the
            // top-left corner of the anchor cell.
            position = new Vector2(GamePlay.leftGap + (_col + 1) * GamePlay.imageWidth, GamePlay.upperGap + (_row + 1) * GamePlay.imageHeight);
            current_index = "Fixed_Ring_One";
        }
        /// <summary>
        /// Re-arms the statue so the next matching CheckForAdjacent can advance it again.
        /// </summary>
        public void Reset()
        {
            is_index_set = false;
        }
        public bool CheckForAdjacent(int _row, int _col, string _color = "")
        {
            if (!is_index_set)
            {
                for (int i = 0; i < _listOfPoint.Length; i++)
                {
                    if (_row == _listOfPoint[i].X && _col == _listOfPoint[i].Y)
                    {
                        int collect_index = -1;
                        if (current_index == "Fixed_Ring_One")
                        {
                            current_index = "Fixed_Ring_Two";
                            is_index_set = true;
                        }
                        else if (current_index == "Fixed_Ring_Two")
                        {
                            current_index = "Fixed_Ring_Three";
                            is_index_set = true;
                        }
                        else if (current_index == "Fixed_Ring_Three")
                        {
                            is_index_set = true;
                            // The collect animation starts at the statue centre, using the index
                            // that ResourcesToCollect returns.
                            if (GamePlay.Instance.ResourcesToCollect("Ring", out collect_index))
                            {
                                GamePlay.Instance._listOfCollect.Add(new Collect(position, collect_index));
                            }
                            for (int j = 0; j < _listOfPoint.Length; j++)
                            {
                                GamePlay._matrix[_listOfPoint[j].X, _listOfPoint[j].Y] = "Blank";
                            }
                            return true;
                        }
                    }
                }
            }
            // False for a cell outside the statue, for an already-advanced statue, and for the
            // first two stages.
            return false;
        }
        internal void Draw(SpriteBatch spriteBatch)
        {
            // current_index is looked up in the mapping data to find the sprite, which is drawn at
            // a fixed 0.65 scale from texture 13.
            string image_name = GamePlay.Instance._image_mapping_data[current_index].image_name;
            spriteBatch.Draw(GamePlay.Instance._assets[13], position, GamePlay._sprites[image_name]._source, Color.White, GamePlay._sprites[image_name].angle, GamePlay._sprites[image_name].center, 0.65f, SpriteEffects.None, 0);
        }
    }
}
