/*
 * Moves one block into its board cell with a falling tween and writes it into the GamePlay grids
 * when it lands. A block either drops from an existing cell (a matrix block) or is spawned above
 * the top of its column. A spawned block's kind comes from toy/pet generation, from
 * column-specific elements, or from the level's random pool with its limits. The static _gap
 * counts blocks per column, so each later block in a column starts higher and falls later. The
 * owner calls Update each frame with the block's index in _list_of_new_created_blocks, and the
 * block updates the grids and removes itself on landing.
 */
using System;
using TweenEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Input;
using MonoGame.Extended.BitmapFonts;

namespace Toy_Blast.Code_Files
{
    class NewBlock : Shared.StaticThing
    {
        private string _image_name;
        private int _texture_index;
        /// <summary>
        /// Key of the element carried, used to look up _image_mapping_data and written into
        /// GamePlay._matrix on landing.
        /// </summary>
        private string matrix_index;
        private int current_row;
        private TweenAccesors.TweenObject movement;
        public int final_row, final_col;
        private Vector2 _final_position;
        private float scale;
        /// <summary>
        /// -1 means the block is not a timer bomb; otherwise it holds the move count shown on the
        /// block.
        /// </summary>
        private int bomb_block_count;
        /// <summary>
        /// True for a spawned block, false for a block dropping from current_row.
        /// </summary>
        private bool isNewBlock;
        private bool isToy;
        /// <summary>
        /// gap_between_final_and_current is the number of rows a matrix block drops. A spawned
        /// block ignores it and lands on the passed cell itself.
        /// </summary>
        public NewBlock(int _current_row, int _current_col, int gap_between_final_and_current, bool isMatrix_block = false)
        {
            this.current_row = _current_row;
            bomb_block_count = -1;
            isNewBlock = !isMatrix_block;
            if (isMatrix_block)
            {
                final_row = _current_row + gap_between_final_and_current;
                final_col = _current_col;
                // Every block bumps its column's count; that count later sets the start delay. For
                // example, with a column count starting at 0, the third block waits 0.3 s.
                _gap[_current_col]++;

                movement = new TweenAccesors.TweenObject();
                movement.Equation = TweenEngine.TweenEquations.easeNone;

                // A dropping block keeps the element at its source cell, and that cell's timer
                // value unless it is -1.
                matrix_index = GamePlay._matrix[_current_row, _current_col];
                movement.Location = new Vector2(GamePlay.leftGap + (GamePlay.imageWidth * _current_col) + GamePlay.imageWidth / 2, GamePlay.upperGap + (GamePlay.imageHeight * _current_row) + GamePlay.imageHeight / 2);
                _final_position = new Vector2(GamePlay.leftGap + (GamePlay.imageWidth * final_col) + GamePlay.imageWidth / 2, GamePlay.upperGap + (GamePlay.imageHeight * final_row) + GamePlay.imageHeight / 2);
                if (GamePlay.Instance._bombMovesMatrix[_current_row, _current_col] != -1)
                {
                    bomb_block_count = GamePlay.Instance._bombMovesMatrix[_current_row, _current_col];
                }
            }
            else
            {
                final_row = _current_row;
                final_col = _current_col;
                _gap[_current_col]++;

                movement = new TweenAccesors.TweenObject();
                movement.Equation = TweenEngine.TweenEquations.easeNone;

                // An empty matrix_index after this call means no pet was chosen, so the normal
                // pool is used.
                Toys_Available(_current_row, _current_col);
                if (matrix_index == "")
                {
                    bool is_specific;
                    matrix_index = ReturnIndex(_current_col, out is_specific);
                    // Special pool kinds are turned into their moving variant with a random suffix
                    // from _initial_indexes; crystals use _crystal_indexes. A spawned timer bomb
                    // starts with _bombMovesCount moves. A jar drawn from a column-specific list
                    // keeps its exact key.
                    if (matrix_index.Contains("Block_Bmb"))
                    {
                        matrix_index = "Move_Block_Bmb" + GamePlay.Instance._initial_indexes[Shared.MainPage.ran.Next(0, GamePlay.Instance._initial_indexes.Count)];
                        bomb_block_count = GamePlay.Instance._bombMovesCount;
                    }
                    else if (matrix_index.Contains("Hat"))
                    {
                        matrix_index = "Move_Hat" + GamePlay.Instance._initial_indexes[Shared.MainPage.ran.Next(0, GamePlay.Instance._initial_indexes.Count)];
                    }
                    else if (matrix_index.Contains("Jar") && !is_specific)
                    {
                        matrix_index = "Move_Jar" + GamePlay.Instance._initial_indexes[Shared.MainPage.ran.Next(0, GamePlay.Instance._initial_indexes.Count)];
                    }
                    else if (matrix_index.Contains("Crystal"))
                    {
                        matrix_index = "Move_Block_Crystal" + GamePlay.Instance._crystal_indexes[Shared.MainPage.ran.Next(0, GamePlay.Instance._crystal_indexes.Count)];
                    }
                    else if (matrix_index.Contains("Fly"))
                    {
                        matrix_index = "Move_Fly_Lock" + GamePlay.Instance._initial_indexes[Shared.MainPage.ran.Next(0, GamePlay.Instance._initial_indexes.Count)];
                    }
                    else if (matrix_index == "Move_Toy_Two")
                    {
                        GamePlay.Instance.Add_Border(_current_row, _current_col);
                    }
                }
                // Spawn point lies above the board: with a column count of 2, the Y centre is
                // upperGap - 2 * imageHeight + imageHeight / 2.
                movement.Location = new Vector2(GamePlay.leftGap + (GamePlay.imageWidth * _current_col) + GamePlay.imageWidth / 2, GamePlay.upperGap + (GamePlay.imageHeight * -_gap[_current_col]) + GamePlay.imageHeight / 2);
                _final_position = new Vector2(GamePlay.leftGap + (GamePlay.imageWidth * final_col) + GamePlay.imageWidth / 2, GamePlay.upperGap + (GamePlay.imageHeight * final_row) + GamePlay.imageHeight / 2);

            }
            // Timer bombs use the mapped image name prefixed with "Timer_" from texture 13; other
            // blocks take both image and texture from the mapping.
            if (bomb_block_count != -1)
            {
                _image_name = "Timer_" + GamePlay.Instance._image_mapping_data[matrix_index].image_name;
                _texture_index = 13;
            }
            else
            {
                _image_name = GamePlay.Instance._image_mapping_data[matrix_index].image_name;
                _texture_index = GamePlay.Instance._image_mapping_data[matrix_index].texture_index;
            }
            scale = GamePlay.Instance._image_mapping_data[matrix_index].scale;
            // Every block falls linearly for 0.5 s after a delay of its column count divided by 10
            // seconds, so blocks in one column drop one after another.
            TweenEngine.Tween.to(movement, (int)GamePlay.TweenObjectValues.POSITION_XY, 0.5f).target(_final_position.X, _final_position.Y)
                .ease(TweenEngine.TweenEquations.easeNone).Delay((float)_gap[_current_col] / 10)
                .start(GamePlay.Instance.screenManager.tweenManager);
            isToy = false;
            // Only these four toy keys set isToy, and a spawned block writes that flag to
            // _is_toy_matrix on landing.
            if (matrix_index == "Move_Toy_One" || matrix_index == "Move_Toy_Two" || matrix_index == "Move_Toy_Three" || matrix_index == "Move_Toy_Four")
            {
                isToy = true;
            }
        }
        public void Start()
        {

        }
        /// <summary>
        /// Landing is detected by exact equality with _final_position, so it relies on the tween
        /// finishing exactly on its target.
        /// </summary>
        public void Update(int remove)
        {
            if (movement.Location == _final_position)
            {
                // A spawned block writes fresh state: its element, its timer count (-1 if none),
                // no UFO, and its toy flag.
                if (isNewBlock)
                {
                    GamePlay._matrix[final_row, final_col] = matrix_index;
                    GamePlay.Instance._bombMovesMatrix[final_row, final_col] = bomb_block_count;
                    GamePlay.Instance._ufo_matrix[final_row, final_col] = false;
                    GamePlay.Instance._is_toy_matrix[final_row, final_col] = isToy;
                }
                else
                {
                    // A dropping block carries the timer, UFO and toy values from its source cell
                    // in the same column, then resets those source entries to -1, false and false.
                    GamePlay._matrix[final_row, final_col] = matrix_index;

                    GamePlay.Instance._bombMovesMatrix[final_row, final_col] = GamePlay.Instance._bombMovesMatrix[current_row, final_col];
                    GamePlay.Instance._bombMovesMatrix[current_row, final_col] = -1;
                    GamePlay.Instance._ufo_matrix[final_row, final_col] = GamePlay.Instance._ufo_matrix[current_row, final_col];
                    GamePlay.Instance._ufo_matrix[current_row, final_col] = false;
                    GamePlay.Instance._is_toy_matrix[final_row, final_col] = GamePlay.Instance._is_toy_matrix[current_row, final_col];
                    GamePlay.Instance._is_toy_matrix[current_row, final_col] = false;
                }
                // remove must be this block's current index in the list.
                GamePlay.Instance._list_of_new_created_blocks.RemoveAt(remove);
            }
        }
        /// <summary>
        /// Picks a pet only when toy generation is on, pet_rescued_count is above 0, the counter
        /// equals max_counter_for_toys and pets remain. A non-empty specific_column_for_toys limits
        /// this to those columns. A chosen pet is removed from the list so it is not picked again,
        /// the counter resets to 0, and generation turns off once the list is empty.
        /// </summary>
        private void Toys_Available(int row, int col)
        {
            matrix_index = "";
            if (GamePlay.Instance.specific_column_for_toys.Count > 0)
            {
                if (!GamePlay.Instance.specific_column_for_toys.Contains(col))
                {
                    return;
                }
            }
            if (GamePlay.is_generate_toys)
            {
                if (GamePlay.Instance.pet_rescued_count > 0)
                {
                    if (GamePlay.Instance.counter_for_generate_toys == GamePlay.Instance.max_counter_for_toys)
                    {
                        if (GamePlay.Instance._pet_generate_indexes.Count > 0)
                        {
                            int index = Shared.MainPage.ran.Next(0, GamePlay.Instance._pet_generate_indexes.Count);
                            matrix_index = GamePlay.Instance._pet_generate_indexes[index];
                            GamePlay.Instance.pet_rescued_count--;
                            GamePlay.Instance.Add_Border(row, col);
                            GamePlay.Instance.counter_for_generate_toys = 0;
                            GamePlay.Instance._pet_generate_indexes.RemoveAt(index);
                        }
                        if (GamePlay.Instance._pet_generate_indexes.Count == 0)
                        {
                            GamePlay.is_generate_toys = false;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Both branches draw the sprite the same way; only non-toy blocks may add the timer text.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch, float orientation_scale)
        {
            if (isToy)
            {
                spriteBatch.Draw(Shared.LevelPage.Instance._textures[_texture_index], movement.Location, GamePlay._sprites[_image_name]._source, Color.White, GamePlay._sprites[_image_name].angle, GamePlay._sprites[_image_name].center, scale * orientation_scale, SpriteEffects.None, 0);
            }
            else
            {
                spriteBatch.Draw(Shared.LevelPage.Instance._textures[_texture_index], movement.Location, GamePlay._sprites[_image_name]._source, Color.White, GamePlay._sprites[_image_name].angle, GamePlay._sprites[_image_name].center, scale * orientation_scale, SpriteEffects.None, 0);
                if (bomb_block_count != -1)
                {
                    string bomb_count = (bomb_block_count).ToString();
                    // The last character of matrix_index is parsed as a digit and used 1-based, so
                    // a key ending in 3 picks colour entry 2; timer bomb keys must end in a digit
                    // from 1 up.
                    int index = Convert.ToInt32(matrix_index[matrix_index.Length - 1].ToString());
                    // The count is centred in the cell at half the orientation scale, then moved
                    // down 12 px times that scale.
                    spriteBatch.DrawString(GamePlay.Instance.Bitmap_Font, bomb_count, movement.Location + new Vector2(-GamePlay.imageWidth / 2 + ((GamePlay.imageWidth - 0.5f * GamePlay.Instance.scale_for_orientation * (GamePlay.Instance.Bitmap_Font.MeasureString(bomb_count).Width)) / 2f),
                                                                0 - GamePlay.imageHeight / 2 + ((GamePlay.imageHeight - 0.5f * GamePlay.Instance.scale_for_orientation * (GamePlay.Instance.Bitmap_Font.MeasureString(bomb_count).Height)) / 2f) + (12f * GamePlay.Instance.scale_for_orientation)),
                                                                GamePlay.Instance._timer_bomb_moves_color_actual[index - 1], 0f, new Vector2(0, 0), 0.5f * GamePlay.Instance.scale_for_orientation, SpriteEffects.None, 0);

                }
            }
        }

        /// <summary>
        /// A column listed in specific_column_element gets a random entry from its list, with
        /// is_specific set to true. Otherwise an entry is drawn from _random_indexes and checked
        /// against the limits in _remaining_new_resource_count and _max_element_in_board that exist
        /// for it. A key that is in neither dictionary is always accepted. A draw whose limit is 0
        /// is redrawn by recursion, so at least one pool entry must stay available.
        /// </summary>
        private string ReturnIndex(int specific_column, out bool is_specific)
        {
            is_specific = false;
            if (GamePlay.Instance.specific_column_element.ContainsKey(specific_column))
            {
                string _specific_attached = GamePlay.Instance.specific_column_element[specific_column][Shared.MainPage.ran.Next(0, GamePlay.Instance.specific_column_element[specific_column].Count)];
                is_specific = true;
                return _specific_attached;
            }

            string _random_index = GamePlay.Instance._random_indexes[Shared.MainPage.ran.Next(0, GamePlay.Instance._random_indexes.Count)];

            if (GamePlay.Instance._remaining_new_resource_count.ContainsKey(_random_index))
            {
                if (GamePlay.Instance._remaining_new_resource_count[_random_index] > 0)
                {
                    if (GamePlay.Instance._max_element_in_board.ContainsKey(_random_index))
                    {
                        if (GamePlay.Instance._max_element_in_board[_random_index] > 0)
                        {
                            // Both limits are decremented only when both allow the key. For
                            // example, a remaining count of 2 with a board cap of 0 is redrawn
                            // with nothing decremented.
                            GamePlay.Instance._max_element_in_board[_random_index] = GamePlay.Instance._max_element_in_board[_random_index] - 1;
                            GamePlay.Instance._remaining_new_resource_count[_random_index] = GamePlay.Instance._remaining_new_resource_count[_random_index] - 1;
                            return _random_index;
                        }
                        else
                        {
                            return ReturnIndex(specific_column, out is_specific);
                        }
                    }
                    else
                    {
                        GamePlay.Instance._remaining_new_resource_count[_random_index] = GamePlay.Instance._remaining_new_resource_count[_random_index] - 1;
                        return _random_index;
                    }
                }
                else
                {
                    return ReturnIndex(specific_column, out is_specific);
                }
            }
            else
            {
                if (GamePlay.Instance._max_element_in_board.ContainsKey(_random_index))
                {
                    if (GamePlay.Instance._max_element_in_board[_random_index] > 0)
                    {
                        GamePlay.Instance._max_element_in_board[_random_index] = GamePlay.Instance._max_element_in_board[_random_index] - 1;
                        return (_random_index);
                    }
                    else
                    {
                        return ReturnIndex(specific_column, out is_specific);
                    }
                }
                else
                {
                    return _random_index;
                }
            }
        }
        /// <summary>
        /// Per-column block counts shared by all instances, sized for 9 columns.
        /// </summary>
        public static int[] _gap = new int[9];
    }
}
