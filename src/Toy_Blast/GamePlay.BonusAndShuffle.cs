/*
 * Holds the shared board state (cell names in _matrix, integer layout codes in virtualMatrix, and
 * per-group scratch tags in _block_type_matrix) and the end-of-turn logic that reads it. The
 * hammer booster checks a tapped cell's name and queues a hammer animation. The moves/time bonus
 * picks random simple cells and hands each to a JumpingMatrixObjects with a staggered delay. When
 * no group and no movable special is left, is_Match_Available plays a "no more match" tween;
 * ShowScreen waits for its callback and then runs SwappingMatrixElements. That method shuffles all
 * Move_Block cells until is_Match_Available_Check finds a match, or for at most 100 tries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using TweenEngine;
using SpriteReader;
using Toy_Blast.Code_Files;
using Shared;
namespace Toy_Blast
{
    sealed partial class GamePlay : GameScreen
    {
		#region Fields
        public static Dictionary<string, SpriteFrame> _sprites = new Dictionary<string, SpriteFrame>();                 //  Frame
        public static List<Point> treasureBorder = new List<Point>();
        public static int[] treasureIndex = new int[2];
        public static int[] gemsIndex = new int[5];
        /// <summary>
        /// The board arrays are fixed at 10 by 9, and the loops below index them up to rows and
        /// cols, so those counts must stay within these bounds.
        /// </summary>
        public static int[,] virtualMatrix = new int[10, 9];
        /// <summary>
        /// Each entry is the name of the cell's content; the code below tests these names by exact
        /// value, by substring such as "Move_Block" or "Blast", and by the first letter "M".
        /// </summary>
        public static string[,] _matrix = new string[10, 9];
        /// <summary>
        /// Scratch tags written by CheckForMatch: "" means not yet tagged, and groups of five or
        /// more get "Rotor_Power_", "Bomb_" or "Color_".
        /// </summary>
        public static string[,] _block_type_matrix = new string[10, 9];
        public static Random ran = new Random();
        public static Texture2D[] textBulletShoot = new Texture2D[4];        //Extra

        #region no match like
        /// <summary>
        /// One piece moved by the shuffle: row and col are its source cell and bomb_count its saved
        /// counter. Set_Target_to_move stores the source centre as the image's position and the
        /// target centre in its scale slot.
        /// </summary>
        private struct NoMoreMatchSwap
        {
            public TweenAccesors.TweenTexture2D _image;
            public int row, col;
            public int bomb_count;
        }
        #endregion

        #endregion

        #region Extra
        /// <summary>
        /// Accepts a long list of exact names plus any name containing "Cage", "Move_Block",
        /// "Color_Blast", "Fixed_Toy", "Move_Jar", "Fly", "Fixed_Brick_Block" or "Move_Hat". Any
        /// other name leaves the cell untouched.
        /// </summary>
        public void CheckForUseHammer(int _row, int _col)
        {
            String tName = _matrix[_row, _col];
            bool isHammerTarget = false;
            if (tName == "Fixed_Brick" || tName == "Move_Soap")
                isHammerTarget = true;
            else if (tName == "Fixed_Brick_Layer_One")
                isHammerTarget = true;
            else if (tName == "Fixed_Brick_Layer_Two")
                isHammerTarget = true;
            else if (tName == "Fixed_Brick_Layer_Three")
                isHammerTarget = true;
            else if (tName == "Fixed_Brick_Layer_Four")
                isHammerTarget = true;
            else if (tName == "Move_Easter_Egg")
                isHammerTarget = true;
            else if (tName == "Fixed_Easter_Egg")
                isHammerTarget = true;
            else if (tName == "Move_Cat_Close")
                isHammerTarget = true;
            else if (tName == "Move_Cat_Open")
                isHammerTarget = true;
            else if (tName == "Fixed_Beach" || tName == "Move_Ufo_One" || tName == "Move_Ufo_Two")
                isHammerTarget = true;
            else if (tName == "Move_Pumpkin_One" || tName == "Move_Pumpkin_Two" || tName == "Move_Pumpkin_Three" || tName == "Fixed_Pumpkin_One")
                isHammerTarget = true;
            else if (tName == "Fixed_Ice" || tName == "Fixed_Metal")
                isHammerTarget = true;
            else if (tName == "Move_Beach")
                isHammerTarget = true;
            else if (tName.Contains("Cage") || tName.Contains("Move_Block") || tName.Contains("Color_Blast") || tName.Contains("Fixed_Toy") || tName.Contains("Move_Jar") || tName.Contains("Fly"))
                isHammerTarget = true;
            else if (tName.Contains("Fixed_Brick_Block"))
                isHammerTarget = true;
            else if (tName.Contains("Move_Hat"))
                isHammerTarget = true;
            else if (tName == ("Fixed_Toaster") || tName == ("Fixed_Toaster1") || tName == ("Fixed_Toaster2") || tName == ("Fixed_Toaster3") || tName == ("Fixed_Toaster4") || tName == ("Fixed_Toaster5") || tName == ("Fixed_Toaster6") || tName == ("Move_Crab") || tName == ("Fixed_Crab") || tName == ("Move_Vertical_Blast") || tName == ("Move_Horizontal_Blast") || tName == ("Move_Bomb_Blast"))
                isHammerTarget = true;
            else if (tName == ("Fixed_Horizontal_Blast") || tName == ("Fixed_Vertical_Blast") || tName == ("Fixed_Bomb_Blast") || tName == ("Move_Chocolate_Egg"))
                isHammerTarget = true;
            else
                isHammerTarget = false;
            if (isHammerTarget)
            {
                // Touch input is switched off here, and nothing in this method switches it back
                // on.
                canDetectTouch = false;
				AudioManager.PlaySound("hammer");
                _xml_animations.Add(new Xml_Animation(_row, _col, "hammer", true, false));
            }
            // The tapped cell is recorded as the previous cell even when it was not a hammer
            // target.
            previousCol = _col;
            previousRow = _row;
        }
        #endregion

        #region Method for Time bonus or Moves bonus
        /// <summary>
        /// Turns leftover moves into specials at the end of a level: it counts eligible cells
        /// (simple blocks and names containing "Cry"), picks that many random distinct cells, and
        /// queues one random special for each.
        /// </summary>
        private void MovesOrTimeBonusCode()
        {
          
                //Get no of simple blocks on the grid
                int counter = 0;
                
                for (int i = 0; i < rows; i++)
                        for (int j = 0; j < cols; j++)
                            if (CheckSimpleBlock(i,j) || _matrix[i, j].Contains("Cry"))
                                counter++;


                // The number of cells picked is the moves left when enough cells exist, otherwise
                // two fewer than the eligible count. With moves 5 and 20 eligible cells, 5 are
                // picked. With moves 10 and 6 eligible cells, 4 are picked. With 2 or fewer
                // eligible cells, CreateList gets zero or less and adds nothing.
                if (counter > moves)
                    CreateList(moves);
                else
                {
                    CreateList(counter - 2);
                }




                //for converging bomb in one sequence
                int jumpDelay = 1;
                // Delays run 1, 11, 21 ... update calls, so the specials launch one after another;
                // jumpDelay still advances when a cell is skipped.
                for (int i = 0; i < bonusGemsList.Count; i++)
                {
                    // Next(0, 3) yields 0, 1 or 2, so the three special types are equally likely.
                    int rand = ran.Next(0, 3);
                    string name = "";
                    switch(rand)
                    {
                        case 0:
                            name = "Move_Horizontal_Blast";
                            break;
                        case 1:
                            name = "Move_Vertical_Blast";
                            break;
                        case 2:
                            name = "Move_Bomb_Blast";
                            break;
                    }
                    // Only a cell named exactly "Fixed" is skipped; names that merely start with
                    // "Fixed" still receive a special.
                    if(_matrix[bonusGemsList[i].X, bonusGemsList[i].Y] != "Fixed")//just skipping the fixed elements
                    _listOfJumping.Add(new JumpingMatrixObjects(bonusGemsList[i].X, bonusGemsList[i].Y, name, jumpDelay));
                    jumpDelay += 10;
                }
                // Clearing the list lets the next bonus start empty, because AlreadyInBonusList
                // compares only against entries still in this list.
                bonusGemsList.Clear();
           }

        /// <summary>
        /// Draws random cells until `moves` distinct eligible cells are added to bonusGemsList. A
        /// hit lowers the count by one and recurses; a miss or a repeat recurses with the same
        /// count. The method returns only after enough hits, so it needs at least `moves` eligible
        /// cells that are not already listed. Every draw, hit or miss, adds a stack frame.
        /// </summary>
        private void CreateList(int moves)
        {
            if (moves > 0)
            {
                int row = ran.Next(0, rows);
                int col = ran.Next(0, cols);
                if (CheckSimpleBlock(row,col)  || _matrix[row, col].Contains("Cry"))
                {
                    //check for Repetion
                    if (!AlreadyInBonusList(row, col))
                    {
                        bonusGemsList.Add(new Point(row, col));
                        moves--;
                        CreateList(moves);
                    }
                    else
                        CreateList(moves);
                }
                else
                {
                    CreateList(moves);
                }
            }
        }
        
        /// <summary>
        /// Linear scan of bonusGemsList comparing X with row and Y with col.
        /// </summary>
        private bool AlreadyInBonusList(int row, int col)
        {
            for (int i = 0; i < bonusGemsList.Count; i++)
                if (row == bonusGemsList[i].X && col == bonusGemsList[i].Y)
                    return true;
            return false;
        }
        #endregion

        #region Check for no match situation 
        /// <summary>
        /// Runs the no-match test only while no moves bonus, no-match text or shuffle is pending.
        /// If neither a group of two or more nor a movable special exists, it starts the "no more
        /// match" animation. It sets noMoreMatchText, so the guard keeps this from running again
        /// until ShowScreen takes over.
        /// </summary>
        private void is_Match_Available()
        {
            if (!movesBonus && !noMoreMatchText && !noMoreMatch)
            {
                // Reset before the scans, because CheckForMatch only ever sets this to true.
                available_match = false;
                //temporary variables
                for (int k = 0; k < rows; k++)
                    for (int l = 0; l < cols; l++)
                        _block_type_matrix[k, l] = "";

                //logic for matching
                for (int i = 0; i < rows; i++)
                    for (int j = 0; j < cols; j++)
                        if (_block_type_matrix[i, j] == "")
                            CheckForMatch(i, j);

                //simple special adjacent
                for (int i = 0; i < rows; i++)
                    for (int j = 0; j < cols; j++)
                        if (_matrix[i, j].Contains(("Blast")))
                            if (_matrix[i, j][0].ToString() == ("M"))
                            {
                                // A special whose name contains "Blast" and starts with "M" counts
                                // as a match by itself, since it can be used without a partner.
                                available_match = true;
                                CheckForSpecialAdjacent(i, j);
                            }
                if (!available_match)
                {
					AudioManager.PlaySound("shuffle");
                    noMoreMatchText = true;
                    // Touch stays off from here until the shuffle finishes; this method does not
                    // switch it back on.
                    canDetectTouch = false;
                    _no_more_match.setScale(0, 0);
                    _no_more_match.setPosition(new Vector2(Device_Width / 2, Device_Height / 2));
                    _no_more_match.setTransparency(1.0f);
                    // The text scales from 0 to 0.9 in 0.25 s. Then for 1.25 s it fades to zero
                    // while rising 100 px through zigzag waypoints that swing 10 px sideways.
                    // ShowScreen polls the attached callback's is_finished flag to know when the
                    // animation is done.
                    Timeline.createSequence()
                      .beginSequence()
                        .push(Tween.to(_no_more_match, (int)TweenTexture2DValues.SCALE, 0.25f).target(0.9f, 0.9f).ease(TweenEquations.easeNone))
                        .beginParallel()
                        .push(Tween.to(_no_more_match, (int)TweenTexture2DValues.POSITION, 1.25f)
                             .target(_no_more_match.getPosition().X + 10, _no_more_match.getPosition().Y - 100)
                            .ease(TweenEquations.easeNone)
                            .waypoint(_no_more_match.getPosition().X + 10, _no_more_match.getPosition().Y - 10)
                            .waypoint(_no_more_match.getPosition().X + 0, _no_more_match.getPosition().Y - 20)
                            .waypoint(_no_more_match.getPosition().X + 10, _no_more_match.getPosition().Y - 40)
                            .waypoint(_no_more_match.getPosition().X + 0, _no_more_match.getPosition().Y - 60)
                            .waypoint(_no_more_match.getPosition().X + 10, _no_more_match.getPosition().Y - 80))
                        .push(Tween.to(_no_more_match, (int)TweenTexture2DValues.ALPHA, 1.25f)
                            .target(0)
                            .ease(TweenEquations.easeNone))
                        .end()
                      .end()
                      .start(Instance.screenManager.tweenManager).setCallback(_no_match_callback);
                }
            }
        }


        /// <summary>
        /// Runs the same three passes as is_Match_Available without its guards or animation, and
        /// returns the result. SwappingMatrixElements uses it to test a candidate shuffle. It also
        /// overwrites available_match and _block_type_matrix.
        /// </summary>
        private bool is_Match_Available_Check()
        {
           available_match = false;
            //temporary variables
            for (int k = 0; k < rows; k++)
                for (int l = 0; l < cols; l++)
                    _block_type_matrix[k, l] = "";

            //logic for matching
            for (int i = 0; i < rows; i++)
                for (int j = 0; j < cols; j++)
                    if (_block_type_matrix[i, j] == "")
                        CheckForMatch(i, j);

            //simple special adjacent
            for (int i = 0; i < rows; i++)
                for (int j = 0; j < cols; j++)
                    if (_matrix[i, j].Contains(("Blast")))
                        if (_matrix[i, j][0].ToString() == ("M"))
                        {
                            available_match = true;
                            CheckForSpecialAdjacent(i, j);
                        }
            return available_match;

        }

        /// <summary>
        /// Grows _listOfMatchedBlock outward from one special cell through
        /// AddAdjacentSpecialBlocks. The loop reads Count on every pass, so cells appended during
        /// the loop are expanded as well.
        /// </summary>
        private void CheckForSpecialAdjacent(int _row, int _col)
        {
            _listOfMatchedBlock.Clear();
            _listOfMatchedBlock.Add(new Block(_row, _col, ""));
            //using loop => avoid recursion
            for (int i = 0; i < (_listOfMatchedBlock).Count; i++)
                AddAdjacentSpecialBlocks(_listOfMatchedBlock[i].Row, _listOfMatchedBlock[i].Col);
        }
        /// <summary>
        /// Flood-fills the group of same-kind cells around a cell whose name is a key of
        /// _matching_mapping. It tags the group by size and sets available_match for any group of
        /// two or more. A lone cell, or a name missing from the mapping, changes nothing.
        /// </summary>
        private void CheckForMatch(int _row, int _col)
        {

            //clear the list
            _listOfMatchedBlock.Clear();
            //get the image name from matrix
            if (_matching_mapping.ContainsKey(_matrix[_row, _col]))
            { 
                _listOfMatchedBlock.Add(new Block(_row, _col, ""));
            //using loop => avoid recursion
            for (int i = 0; i < (_listOfMatchedBlock).Count; i++)
                AddAdjacentMatchedBlocks(_listOfMatchedBlock[i].Row, _listOfMatchedBlock[i].Col);
            //check if any special Gift is to be generated

            if (_listOfMatchedBlock.Count >= 2)
            {
                // Size thresholds are checked from the largest down: 9 or more gives "Color_", 7
                // or 8 gives "Bomb_", 5 or 6 gives "Rotor_Power_". For example, a group of 6 is
                // tagged "Rotor_Power_".
                if (_listOfMatchedBlock.Count >= 9)
                {
                    for (int i = 0; i < (_listOfMatchedBlock).Count; i++)
                        _block_type_matrix[(_listOfMatchedBlock[i]).Row, (_listOfMatchedBlock[i]).Col] = "Color_";
                }
                else
                {
                    if (_listOfMatchedBlock.Count >= 7)
                    {
                        for (int i = 0; i < (_listOfMatchedBlock).Count; i++)
                        {
                            _block_type_matrix[(_listOfMatchedBlock[i]).Row, (_listOfMatchedBlock[i]).Col] = "Bomb_";
                        }
                    }
                    else if (_listOfMatchedBlock.Count >= 5)
                    {
                        //Rotor_Power
                        for (int i = 0; i < (_listOfMatchedBlock).Count; i++)
                        {
                            _block_type_matrix[(_listOfMatchedBlock[i]).Row, (_listOfMatchedBlock[i]).Col] = "Rotor_Power_";
                        }
                    }
                    else
                    {
                        // Groups of two to four stay tagged "", so the scan in the caller
                        // flood-fills the same group again from each later member; the result does
                        // not change.
                        for (int i = 0; i < (_listOfMatchedBlock).Count; i++)
                            _block_type_matrix[(_listOfMatchedBlock[i]).Row, (_listOfMatchedBlock[i]).Col] = "";
                    }
                }
                available_match = true;
            }


            // The shared list is emptied so the next flood fill, or another user of
            // _listOfMatchedBlock, starts from nothing.
            _listOfMatchedBlock.Clear();
            }
        }
        #endregion

        #region virtual matrix
       
        /// <summary>
        /// Resolves placeholder codes in virtualMatrix. A code ending in 1 gets its last digit
        /// replaced by a random entry of _initial_indexes (31 with index 4 becomes 31 - 1 + 4 =
        /// 34). A code of 410 or 910 keeps its hundreds and gets the random index as its tens (410
        /// with index 3 becomes 430). Columns listed in specific_column_element draw from that
        /// column's names instead.
        /// </summary>
        private void CreateRandomMatrix()
        {
            if (specific_column_element.Count > 0)
            {
                for (int j = 0; j < cols; j++)
                {
                    if (specific_column_element.ContainsKey(j))
                    {
                        for (int i = 0; i < rows; i++)
                        {
                            // 11 is tested before the general "ends in 1" case, because 11 would
                            // match that case too. Here it becomes 10 plus the code of a random
                            // listed name. Any other code ending in 1 in such a column is replaced
                            // outright by the name's code, and its tens and hundreds are dropped.
                            if (virtualMatrix[i, j] == 11)
                                virtualMatrix[i, j] = 10 + AssignIntegerValueCorrespondToStringValue(specific_column_element[j][ran.Next(0, specific_column_element[j].Count)]);//assign value 11 corresponding to Toys
                            else if (virtualMatrix[i, j] % 10 == 1)
                                virtualMatrix[i, j] = AssignIntegerValueCorrespondToStringValue(specific_column_element[j][ran.Next(0, specific_column_element[j].Count)]);
                            else if (virtualMatrix[i, j] == 410 || virtualMatrix[i, j] == 910)
                                virtualMatrix[i, j] = virtualMatrix[i, j] / 100 * 100 + 10 * _initial_indexes[ran.Next(0, _initial_indexes.Count)];
                        }
                    }
                    else
                    {
                        for (int i = 0; i < rows; i++)
                        {
                            if (virtualMatrix[i, j] % 10 == 1)
                                virtualMatrix[i, j] = virtualMatrix[i, j] - virtualMatrix[i, j] % 10 + _initial_indexes[ran.Next(0, _initial_indexes.Count)];
                            else if (virtualMatrix[i, j] == 410 || virtualMatrix[i, j] == 910)
                                virtualMatrix[i, j] = virtualMatrix[i, j] / 100 * 100 + 10 * _initial_indexes[ran.Next(0, _initial_indexes.Count)];
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < rows; i++)
                {
                    for (int j = 0; j < cols; j++)
                    {
                        if (virtualMatrix[i, j] % 10 == 1)//randomize the simple block values from 1 to 7
                            virtualMatrix[i, j] = virtualMatrix[i, j] - virtualMatrix[i, j] % 10 + _initial_indexes[ran.Next(0, _initial_indexes.Count)];
                        else if (virtualMatrix[i, j] == 410 || virtualMatrix[i, j] == 910)//randomize the special one
                            virtualMatrix[i, j] = virtualMatrix[i, j] / 100 * 100 + 10 * _initial_indexes[ran.Next(0, _initial_indexes.Count)];
                    }
                }
            }
        }

        /// <summary>
        /// Maps Move_Block1 to Move_Block6 to 1 to 6, and Move_Jar1 to Move_Jar6 to 81 to 86 (for
        /// example, "Move_Jar3" gives 83). Any other name gives 1.
        /// </summary>
        private int AssignIntegerValueCorrespondToStringValue(string string_value)
        {
            if (string_value == "Move_Block1" || string_value == "Move_Block2" || string_value == "Move_Block3" || string_value == "Move_Block4" || string_value == "Move_Block5" || string_value == "Move_Block6")
                return Convert.ToInt32(string_value[string_value.Length - 1].ToString());
            if (string_value == "Move_Jar1" || string_value == "Move_Jar2" || string_value == "Move_Jar3" || string_value == "Move_Jar4" || string_value == "Move_Jar5" || string_value == "Move_Jar6")
                return 80 + Convert.ToInt32(string_value[string_value.Length - 1].ToString());
            return 1;
        }
        #endregion

        #region No_Match_Show
        /// <summary>
        /// Polled until the no-match animation's callback reports it has finished. It then clears
        /// that flag so the step runs once, stops tweens on the text, and moves from the text state
        /// to the noMoreMatch state, which keeps is_Match_Available idle. Finally it starts the
        /// shuffle.
        /// </summary>
        public void ShowScreen()
        {
            if (_no_match_callback.is_finished)
            {
                screenManager.tweenManager.killTarget(_no_more_match);
                _no_match_callback.is_finished = false;
				AudioManager.PlaySound("nomatch");
                noMoreMatchText = false;
                noMoreMatch = true;
                SwappingMatrixElements();
            }
        }
        #endregion
        #region Show you_Win text method and bonus add any timeuntil allow touches

      
        /// <summary>
        /// The first call after show_you_win_text is set only clears it and sets canGoFurther. Any
        /// later call hides the moves-bonus text and converts leftover moves into specials.
        /// </summary>
        public void WinText()
        {
            if (show_you_win_text)
            {
                show_you_win_text = false;
                canGoFurther = true;
            }
            else
            {
                showMovesBonusText = false;
                MovesOrTimeBonusCode();
            }
        }
        #endregion

        #region  callback for right left search objects and treasure meteor
        /// <summary>
        /// Shuffles every Move_Block cell into a random arrangement of the same cells.
        /// _swap_elements keeps the sources in scan order, and _listOfMatchedBlock is a pool of
        /// targets that Set_Target_to_move draws from without replacement. The candidate names and
        /// bomb counters are written into the target cells, and the board is then tested for a
        /// match.
        /// </summary>
        private void SwappingMatrixElements()
        {
            List<Block> _swap_elements = new List<Block>(); 
            _listOfMatchedBlock.Clear();
            for (int i = 0; i < rows; i++)
                for (int j = 0; j < cols; j++)
                    if (_matrix[i,j].Contains("Move_Block"))
                    {
                        _listOfMatchedBlock.Add(new Block(i, j, ""));
                        _swap_elements.Add(new Block(i, j, ""));
                    }
            for(int i=0;i<_swap_elements.Count;i++)
            {
                Set_Target_to_move(_swap_elements[i].Row, _swap_elements[i].Col);
            }

            for(int i=0;i<_list_of_swap_elements.Count;i++)
            {
                // The target cell is recovered from the centre stored in the scale slot, and
                // integer truncation drops the half-cell offset. For example, with upperGap 100
                // and imageHeight 80, row 2's centre y is 300, and (300 - 100) / 80 = 2.5
                // truncates to 2.
                int row = (int)((_list_of_swap_elements[i]._image.getScale().Y - upperGap) / imageHeight);
                int col = (int)((_list_of_swap_elements[i]._image.getScale().X - leftGap) / imageWidth);
                _matrix[row, col] = _list_of_swap_elements[i]._image._imageName;
                _bombMovesMatrix[row, col] = _list_of_swap_elements[i].bomb_count;
            }
            // The shuffle is kept if it leaves a match, or after 100 rejected tries, since some
            // boards can form no match in any arrangement.
            if(is_Match_Available_Check() || ++shuffle_tries >= 100)
            {
                // The retry counter is reset here because it counts across recursive calls of one
                // shuffle.
                shuffle_tries = 0;
                for(int i=0;i<_list_of_swap_elements.Count;i++)
                {
                    // The sources and targets are the same set of cells, so every shuffled cell is
                    // marked Blank while its piece tweens to its target (0.75 s, easeInBack).
                    _matrix[_swap_elements[i].Row, _swap_elements[i].Col] = "Blank";
                    UpdateTween(_list_of_swap_elements[i]._image, (int)TweenTexture2DValues.POSITION, 0.75f, _list_of_swap_elements[i]._image.getScale(), TweenEquations.easeInBack);
                }
                _swap_elements.Clear();
            }
            else
            {
                // On rejection, names and bomb counters go back to their source cells and the
                // shuffle is retried recursively.
                for (int i = 0; i < _list_of_swap_elements.Count; i++)
                {
                    int row = _list_of_swap_elements[i].row;
                    int col = _list_of_swap_elements[i].col;
                    _matrix[row, col] = _list_of_swap_elements[i]._image._imageName;
                    _bombMovesMatrix[row, col] = _list_of_swap_elements[i].bomb_count;
                }
                _swap_elements.Clear();
                _list_of_swap_elements.Clear();
                SwappingMatrixElements();
            }
        }

        /// <summary>
        /// Picks a random target from the pool. If it draws its own cell while other targets
        /// remain, it redraws by recursing, so a piece stays in place only when its cell is the
        /// last one left. Because the pool shrinks by one per call and starts as large as the
        /// source list, it is never empty when drawn from.
        /// </summary>
        private void Set_Target_to_move(int i, int j)
        {
            int rand = ran.Next(0, _listOfMatchedBlock.Count);
            if(i == _listOfMatchedBlock[rand].Row && j== _listOfMatchedBlock[rand].Col && _listOfMatchedBlock.Count > 1)
            {
                Set_Target_to_move(i, j);
            }
            else
            {
                // The piece uses the blank texture and carries the source cell's name. Its
                // position is the source centre, and its scale slot holds the target centre that
                // SwappingMatrixElements reads back.
                TweenAccesors.TweenTexture2D _texture = new TweenAccesors.TweenTexture2D(Instance.screenManager.blank,
                   new Vector2(leftGap + j * imageWidth + imageWidth / 2, upperGap + i * imageHeight + imageHeight / 2),
                   new Vector2(leftGap+_listOfMatchedBlock[rand].Col*imageWidth+imageWidth/2, upperGap+_listOfMatchedBlock[rand].Row*imageHeight+imageHeight/2), 0, Color.White, _matrix[i,j]);
                temp_swap.row = i; temp_swap.col = j; temp_swap._image = _texture;
                temp_swap.bomb_count = _bombMovesMatrix[i, j];
                // -1 clears the source counter while the piece moves. The saved bomb_count
                // restores it if the shuffle is rejected.
                _bombMovesMatrix[i, j] = -1;
                _list_of_swap_elements.Add(temp_swap);
                _listOfMatchedBlock.RemoveAt(rand);
            }   
        }
        #endregion
    }
}
