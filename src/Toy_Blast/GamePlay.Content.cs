/*
 * Turns a level's integer code grid into named board cells, records the special items found on
 * them, and loads the Spine skeletons and textures the screen draws. Create_String_Matrix reads
 * virtualMatrix and writes names into _matrix. It also sets the bubble and bomb-move grids and
 * fills the ice, rotor, bowling, stack, statue and fixed-item lists. It then works out from
 * _list_of_target how many toys of each kind still have to be spawned. For each toy and ginger
 * cell it calls Add_Border, which keeps one point per column in treasureBorder. LoadSpine,
 * LoadImage and Load_BackGround decode assets, and UpdateBackground picks the background and
 * derives calculateLevel.
 */
#region Using Statements

using Android.Content.Res;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Panda_Farm_Rescue.Toy_Blast_Mode.Fixed_Items;
using Shared;
using Spine;
using System;
using System.Collections.Generic;
using Toy_Blast.Code_Files;
using Toy_Blast.Code_Files.Fixed_Items;

#endregion

namespace Toy_Blast
{
    internal sealed partial class GamePlay : GameScreen
    {
        /// <summary>
        /// Needs rows, cols, virtualMatrix, _matrix and _list_of_target filled before it runs,
        /// because the toy spawn counts at the end read the level targets. Each cell of
        /// virtualMatrix is consumed and reset, so calling this a second time on the same grid
        /// finds only Blank codes.
        /// </summary>
        private void Create_String_Matrix()
        {
            // Maps each level code to a cell name. Dictionary.Add throws ArgumentException on a
            // repeated key, so any new code must be unique. Different codes may share a name, as
            // the Fixed_Bowling, Fixed_Stack and Fixed_Ring codes do, and those cells are told
            // apart by their code in the grid pass below.
            Dictionary<int, string> m = new Dictionary<int, string>();
            m.Add(1, "Move_Block1");
            m.Add(2, "Move_Block2");
            m.Add(3, "Move_Block3");
            m.Add(4, "Move_Block4");
            m.Add(5, "Move_Block5");
            m.Add(6, "Move_Block6");

            m.Add(21, "Move_Block_Bmb1");
            m.Add(22, "Move_Block_Bmb2");
            m.Add(23, "Move_Block_Bmb3");
            m.Add(24, "Move_Block_Bmb4");
            m.Add(25, "Move_Block_Bmb5");
            m.Add(26, "Move_Block_Bmb6");

            m.Add(31, "Move_Hat1");
            m.Add(32, "Move_Hat2");
            m.Add(33, "Move_Hat3");
            m.Add(34, "Move_Hat4");
            m.Add(35, "Move_Hat5");
            m.Add(36, "Move_Hat6");

            m.Add(41, "Move_Block_Crystal1");
            m.Add(42, "Move_Block_Crystal2");
            m.Add(43, "Move_Block_Crystal3");
            m.Add(44, "Move_Block_Crystal4");
            m.Add(45, "Move_Block_Crystal5");
            m.Add(46, "Move_Block_Crystal6");
            // Many bubbled codes are the plain code times ten, for example 41 for
            // Move_Block_Crystal1 and 410 for its bubbled form. The "_Bubble" part of the name is
            // stripped later and turned into a flag in _Bubble_matrix.
            m.Add(410, "Move_Block_Crystal_Bubble1");
            m.Add(420, "Move_Block_Crystal_Bubble2");
            m.Add(430, "Move_Block_Crystal_Bubble3");
            m.Add(440, "Move_Block_Crystal_Bubble4");
            m.Add(450, "Move_Block_Crystal_Bubble5");
            m.Add(460, "Move_Block_Crystal_Bubble6");

            m.Add(210, "Move_Block_Bmb_Bubble1");
            m.Add(220, "Move_Block_Bmb_Bubble2");
            m.Add(230, "Move_Block_Bmb_Bubble3");
            m.Add(240, "Move_Block_Bmb_Bubble4");
            m.Add(250, "Move_Block_Bmb_Bubble5");
            m.Add(260, "Move_Block_Bmb_Bubble6");

            m.Add(51, "Fixed_Cage1_Block1");
            m.Add(52, "Fixed_Cage1_Block2");
            m.Add(53, "Fixed_Cage1_Block3");
            m.Add(54, "Fixed_Cage1_Block4");
            m.Add(55, "Fixed_Cage1_Block5");
            m.Add(56, "Fixed_Cage1_Block6");

            // 98 maps to "Blank", and it is also the code every virtualMatrix cell is reset to
            // once it has been read.
            m.Add(99, "None");
            m.Add(98, "Blank");

            m.Add(8, "Move_Toy_One");
            m.Add(18, "Move_Toy_Two");
            m.Add(28, "Move_Toy_Three");
            m.Add(38, "Move_Toy_Four");
            m.Add(48, "Move_Cat_Close");

            m.Add(58, "Move_Cat_Open");

            m.Add(480, "Move_Cat_Close_Bubble");
            m.Add(580, "Move_Cat_Open_Bubble");

            m.Add(508, "Fixed_Toy_One");
            m.Add(518, "Fixed_Toy_Two");
            m.Add(528, "Fixed_Toy_Three");
            m.Add(538, "Fixed_Toy_Four");

            m.Add(80, "Move_Toy_One_Bubble");
            m.Add(180, "Move_Toy_Two_Bubble");
            m.Add(280, "Move_Toy_Three_Bubble");
            m.Add(380, "Move_Toy_Four_Bubble");

            m.Add(7, "Move_Beach");
            m.Add(507, "Fixed_Beach");
            m.Add(17, "Move_Beach_Bubble");

            m.Add(11, "Move_Block_Bubble1");
            m.Add(12, "Move_Block_Bubble2");
            m.Add(13, "Move_Block_Bubble3");
            m.Add(14, "Move_Block_Bubble4");
            m.Add(15, "Move_Block_Bubble5");
            m.Add(16, "Move_Block_Bubble6");

            m.Add(9, "Fixed_Brick");
            m.Add(19, "Fixed_Brick_Bubble");
            m.Add(29, "Fixed_Brick_Layer_One");
            m.Add(39, "Fixed_Brick_Layer_Two");
            m.Add(49, "Fixed_Brick_Layer_Three");
            m.Add(59, "Fixed_Brick_Layer_Four");

            m.Add(290, "Fixed_Brick_Layer_One_Bubble");
            m.Add(390, "Fixed_Brick_Layer_Two_Bubble");
            m.Add(490, "Fixed_Brick_Layer_Three_Bubble");
            m.Add(590, "Fixed_Brick_Layer_Four_Bubble");

            m.Add(79, "Fixed_Ice");
            m.Add(179, "Fixed_Igloo");
            m.Add(790, "Fixed_Ice_Bubble");
            m.Add(579, "Fixed_Cage_Ice");

            m.Add(109, "Fixed_Brick_Block1");
            m.Add(119, "Fixed_Brick_Block2");
            m.Add(129, "Fixed_Brick_Block3");
            m.Add(139, "Fixed_Brick_Block4");
            m.Add(149, "Fixed_Brick_Block5");
            m.Add(159, "Fixed_Brick_Block6");

            m.Add(1090, "Fixed_Brick_Block_Bubble1");
            m.Add(1190, "Fixed_Brick_Block_Bubble2");
            m.Add(1290, "Fixed_Brick_Block_Bubble3");
            m.Add(1390, "Fixed_Brick_Block_Bubble4");
            m.Add(1490, "Fixed_Brick_Block_Bubble5");
            m.Add(1590, "Fixed_Brick_Block_Bubble6");

            m.Add(100, "Move_Horizontal_Blast");
            m.Add(200, "Move_Vertical_Blast");
            m.Add(300, "Move_Bomb_Blast");
            m.Add(5100, "Fixed_Horizontal_Blast");
            m.Add(5200, "Fixed_Vertical_Blast");
            m.Add(5300, "Fixed_Bomb_Blast");

            m.Add(57, "Move_Pig_Bank");
            m.Add(557, "Fixed_Pig_Bank");
            m.Add(570, "Move_Pig_Bank_Bubble");

            m.Add(47, "Move_Thief_Pig");
            m.Add(547, "Fixed_Thief_Pig");
            m.Add(470, "Move_Thief_Pig_Bubble");

            m.Add(69, "Fixed_Rotor");
            m.Add(690, "Fixed_Rotor_Bubble");

            m.Add(67, "Move_Easter_Egg");
            m.Add(567, "Fixed_Easter_Egg");
            m.Add(77, "Move_Chocolate_Egg");
            m.Add(670, "Move_Easter_Egg_Bubble");
            m.Add(770, "Move_Chocolate_Egg_Bubble");

            // These eight codes all give the same name. The grid pass reads the raw code instead
            // of the name to give each Bowling_Board its suffix.
            m.Add(89, "Fixed_Bowling");
            m.Add(309, "Fixed_Bowling");
            m.Add(319, "Fixed_Bowling");
            m.Add(329, "Fixed_Bowling");
            m.Add(339, "Fixed_Bowling");
            m.Add(349, "Fixed_Bowling");
            m.Add(359, "Fixed_Bowling");
            m.Add(169, "Fixed_Bowling");

            m.Add(10, "Bubble");

            m.Add(61, "Move_Color_Blast_1");
            m.Add(62, "Move_Color_Blast_2");
            m.Add(63, "Move_Color_Blast_3");
            m.Add(64, "Move_Color_Blast_4");
            m.Add(65, "Move_Color_Blast_5");
            m.Add(66, "Move_Color_Blast_6");
            m.Add(610, "Move_Color_Blast__Bubble1");
            m.Add(620, "Move_Color_Blast__Bubble2");
            m.Add(630, "Move_Color_Blast__Bubble3");
            m.Add(640, "Move_Color_Blast__Bubble4");
            m.Add(650, "Move_Color_Blast__Bubble5");
            m.Add(660, "Move_Color_Blast__Bubble6");

            m.Add(71, "Fixed_Color_Blast_1");
            m.Add(72, "Fixed_Color_Blast_2");
            m.Add(73, "Fixed_Color_Blast_3");
            m.Add(74, "Fixed_Color_Blast_4");
            m.Add(75, "Fixed_Color_Blast_5");
            m.Add(76, "Fixed_Color_Blast_6");


            m.Add(189, "Fixed_Toaster");
            m.Add(81, "Move_Jar1");
            m.Add(82, "Move_Jar2");
            m.Add(83, "Move_Jar3");
            m.Add(84, "Move_Jar4");
            m.Add(85, "Move_Jar5");
            m.Add(86, "Move_Jar6");
            m.Add(581, "Fixed_Jar1");
            m.Add(582, "Fixed_Jar2");
            m.Add(583, "Fixed_Jar3");
            m.Add(584, "Fixed_Jar4");
            m.Add(585, "Fixed_Jar5");
            m.Add(586, "Fixed_Jar6");
            m.Add(810, "Move_Jar_Bubble1");
            m.Add(820, "Move_Jar_Bubble2");
            m.Add(830, "Move_Jar_Bubble3");
            m.Add(840, "Move_Jar_Bubble4");
            m.Add(850, "Move_Jar_Bubble5");
            m.Add(860, "Move_Jar_Bubble6");
            m.Add(209, "Fixed_Canon_One");
            m.Add(87, "Move_Pumpkin_One");
            m.Add(587, "Fixed_Pumpkin_One");
            m.Add(870, "Move_Pumpkin_One_Bubble");
            m.Add(239, "Fixed_Washer_One");
            m.Add(219, "Fixed_Metal");
            m.Add(2190, "Fixed_Metal_Bubble");
            m.Add(97, "Move_Ufo_One");
            m.Add(970, "Move_Ufo_One_Bubble");
            m.Add(409, "Fixed_Carton_One");
            m.Add(419, "Fixed_Toaster1");
            m.Add(429, "Fixed_Toaster2");
            m.Add(439, "Fixed_Toaster3");
            m.Add(449, "Fixed_Toaster4");
            m.Add(459, "Fixed_Toaster5");
            m.Add(469, "Fixed_Toaster6");
            m.Add(479, "Fixed_Stack");
            m.Add(489, "Fixed_Stack");
            m.Add(107, "Move_Soap");
            m.Add(91, "Move_Fly_Lock1");
            m.Add(92, "Move_Fly_Lock2");
            m.Add(93, "Move_Fly_Lock3");
            m.Add(94, "Move_Fly_Lock4");
            m.Add(95, "Move_Fly_Lock5");
            m.Add(96, "Move_Fly_Lock6");
            m.Add(910, "Move_Fly_Lock_Bubble1");
            m.Add(920, "Move_Fly_Lock_Bubble2");
            m.Add(930, "Move_Fly_Lock_Bubble3");
            m.Add(940, "Move_Fly_Lock_Bubble4");
            m.Add(950, "Move_Fly_Lock_Bubble5");
            m.Add(960, "Move_Fly_Lock_Bubble6");
            m.Add(709, "Fixed_Coin_One");
            m.Add(7090, "Fixed_Coin_One_Bubble");
            m.Add(729, "Fixed_Ring");
            m.Add(739, "Fixed_Ring");
            m.Add(117, "Move_Gum");
            m.Add(1170, "Move_Gum_Bubble");
            m.Add(127, "Move_Ginger");
            m.Add(137, "Move_Shell");
            m.Add(1370, "Move_Shell_Bubble");
            m.Add(147, "Move_Duck_Yes");
            m.Add(157, "Move_Duck_No");
            m.Add(177, "Move_Crab");
            m.Add(5177, "Fixed_Crab");
            m.Add(1770, "Move_Crab_Bubble");
            m.Add(187, "Move_Teddy");
            m.Add(1870, "Move_Teddy_Bubble");
            m.Add(197, "Move_Teddy_Box");
            m.Add(1970, "Move_Teddy_Box_Bubble");
            m.Add(749, "Fixed_LaunchPad_One");

            // First pass over the grid. Each cell goes through at most one branch of the else-if
            // chain, then through the separate bomb check.
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < cols; j++)
                {
                    // A code with no entry leaves the cell's existing _matrix value in place.
                    if (m.ContainsKey(virtualMatrix[i, j]))
                        _matrix[i, j] = m[virtualMatrix[i, j]];


                    // The specific bubbled names are tested before the generic "_Bubble" strip at
                    // the end of the chain, because they must also register the cell in a list.
                    // Reaching the generic branch would only strip the name and set the flag.
                    if (_matrix[i, j] == "Fixed_Ice" || _matrix[i, j] == "Fixed_Cage_Ice" || _matrix[i, j] == "Fixed_Igloo")
                    {
                        _listOfIce.Add(new Point(i, j));
                        if (_matrix[i, j] == "Fixed_Igloo")
                        {
                            // An igloo is kept both as an ice cell and as a Virus_Generator in the
                            // fixed-item list.
                            _list_of_fixed_items.Add(new Virus_Generator(i, j));
                        }
                    }
                    else if (_matrix[i, j] == "Bubble")
                    {
                        // A lone bubble becomes an empty cell that is marked in _Bubble_matrix.
                        _matrix[i, j] = "Blank";
                        _Bubble_matrix[i, j] = true;
                    }

                    else if (_matrix[i, j] == "Fixed_Ice_Bubble")
                    {
                        // Registered as ice like a plain Fixed_Ice cell, with the bubble kept as a
                        // flag, so later name checks see only "Fixed_Ice".
                        _listOfIce.Add(new Point(i, j));
                        _matrix[i, j] = "Fixed_Ice";
                        _Bubble_matrix[i, j] = true;
                    }


                    else if (_matrix[i, j] == "Fixed_Rotor")
                    {
                        _listOfRotor.Add(new Rotor(i, j, rotor_leaf));
                    }
                    else if (_matrix[i, j] == "Fixed_Rotor_Bubble")
                    {
                        // Same as the plain rotor, plus the bubble flag and the name reset to
                        // "Fixed_Rotor".
                        _listOfRotor.Add(new Rotor(i, j, rotor_leaf));
                        _matrix[i, j] = "Fixed_Rotor";
                        _Bubble_matrix[i, j] = true;
                    }
                    else if (_matrix[i, j] == "Fixed_LaunchPad_One")
                    {
                        _list_of_fixed_items.Add(new LaunchPad(i, j, _matrix[i, j]));
                    }
                    else if (_matrix[i, j] == "Fixed_Washer_One")
                    {
                        _list_of_fixed_items.Add(new Washer(i, j, _matrix[i, j]));
                    }
                    else if (_matrix[i, j].Contains("Fixed_Toaster"))
                    {
                        // Contains matches "Fixed_Toaster" and "Fixed_Toaster1" to
                        // "Fixed_Toaster6", and the exact name goes to the Toaster.
                        _list_of_fixed_items.Add(new Toaster(i, j, _matrix[i, j]));
                    }
                    else if (_matrix[i, j] == "Fixed_Canon_One")
                    {
                        _list_of_fixed_items.Add(new Canon(i, j, _matrix[i, j]));
                    }
                    else if (_matrix[i, j] == "Fixed_Carton_One")
                    {
                        _list_of_fixed_items.Add(new Egg_Carton(i, j, _matrix[i, j]));
                    }
                    else if (virtualMatrix[i, j] == 89)
                    {
                        // The code decides the suffix: 89 gives an empty suffix and 309, 319 up to
                        // 359 give "1" to "6".
                        _listOfBowling.Add(new Bowling_Board(i, j, ""));
                    }
                    else if (virtualMatrix[i, j] == 309)
                    {
                        _listOfBowling.Add(new Bowling_Board(i, j, "1"));
                    }
                    else if (virtualMatrix[i, j] == 319)
                    {
                        _listOfBowling.Add(new Bowling_Board(i, j, "2"));
                    }
                    else if (virtualMatrix[i, j] == 329)
                    {
                        _listOfBowling.Add(new Bowling_Board(i, j, "3"));
                    }
                    else if (virtualMatrix[i, j] == 339)
                    {
                        _listOfBowling.Add(new Bowling_Board(i, j, "4"));
                    }
                    else if (virtualMatrix[i, j] == 349)
                    {
                        _listOfBowling.Add(new Bowling_Board(i, j, "5"));
                    }
                    else if (virtualMatrix[i, j] == 359)
                    {
                        _listOfBowling.Add(new Bowling_Board(i, j, "6"));
                    }
                    else if (virtualMatrix[i, j] == 479)
                    {
                        // Every stacker built here gets the same stack_ring_count.
                        _listOfStack.Add(new StackerRing(i, j, stack_ring_count));
                    }
                    else if (virtualMatrix[i, j] == 729)
                    {
                        _listOfStatue.Add(new Statue(i, j));
                    }
                    else if (_matrix[i, j].Contains("_Bubble"))
                    {
                        // Removes the marker and keeps the bubble as a flag. For example, 630
                        // "Move_Color_Blast__Bubble3" becomes "Move_Color_Blast_3", and 390
                        // "Fixed_Brick_Layer_Two_Bubble" becomes "Fixed_Brick_Layer_Two".
                        _matrix[i, j] =_matrix[i, j].Replace("_Bubble","");
                        _Bubble_matrix[i, j] = true;
                    }
                    // Sits outside the chain and runs after the strip above, so a bubbled bomb
                    // block such as 220 "Move_Block_Bmb_Bubble2", now "Move_Block_Bmb2", also gets
                    // its move counter.
                    if (_matrix[i, j].Contains("_Bmb"))
                    {
                        _bombMovesMatrix[i, j] = _bombMovesCount;
                    }
                    // Marks the code as read by resetting it to the Blank code.
                    virtualMatrix[i, j] = 98;

                }
            }
            // Runs after the first pass, so it sees names with "_Bubble" already removed. Code
            // 7090 has become "Fixed_Coin_One" and still gets a FixedCoin. These coins come after
            // all other fixed items in _list_of_fixed_items.
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < cols; j++)
                {
                    if (_matrix[i, j] == "Fixed_Coin_One")
                    {
                        _list_of_fixed_items.Add(new FixedCoin(i, j, "Fixed_Coin_One"));
                    }
                }
            }

            // Counts toys already on the board, split by the four toy names. Bubbled toys were
            // stripped in the first pass and are counted too.
            int red = 0, yellow = 0, blue = 0, green = 0;

            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < cols; j++)
                {
                    // Matches both the Move_Toy and Fixed_Toy names, so a fixed toy counts against
                    // the same target as its moving form.
                    if (_matrix[i, j].Contains("Toy"))
                    {
                        if (_matrix[i, j] == "Move_Toy_One" || _matrix[i, j] == "Fixed_Toy_One")
                        {
                            _is_toy_matrix[i, j] = true;
                            red++;
                        }
                        else if (_matrix[i, j] == "Move_Toy_Two" || _matrix[i, j] == "Fixed_Toy_Two")
                        {
                            _is_toy_matrix[i, j] = true;
                            yellow++;
                        }
                        else if (_matrix[i, j] == "Move_Toy_Three" || _matrix[i, j] == "Fixed_Toy_Three")
                        {
                            _is_toy_matrix[i, j] = true;
                            blue++;
                        }
                        else if (_matrix[i, j] == "Move_Toy_Four" || _matrix[i, j] == "Fixed_Toy_Four")
                        {
                            _is_toy_matrix[i, j] = true;
                            green++;
                        }
                        // Called for every cell whose name contains "Toy", whichever inner branch
                        // matched.
                        Add_Border(i, j);
                    }
                    else if (_matrix[i, j] == "Move_Ginger")
                    {
                        Add_Border(i, j);
                    }
                }
            }

            // This converts on-board counts into how many still need spawning. For example, a
            // target of 10 with 3 on the board leaves 7. A count above the target goes negative,
            // and the loops below then add nothing. The counts are negated first, so a toy kind
            // with no matching target stays at or below zero and none are queued.
            red = -red; yellow = -yellow; blue = -blue; green = -green;
            // Only targets whose Index is one of the four Move_Toy names change the counts. Any
            // other target is ignored here.
            for (int i = 0; i < _list_of_target.Count; i++)
            {
                if (_list_of_target[i].Index == "Move_Toy_One")
                {
                    red = _list_of_target[i].Target_count + red;
                }
                else if (_list_of_target[i].Index == "Move_Toy_Two")
                {
                    yellow = _list_of_target[i].Target_count + yellow;
                }
                else if (_list_of_target[i].Index == "Move_Toy_Three")
                {
                    blue = _list_of_target[i].Target_count + blue;
                }
                else if (_list_of_target[i].Index == "Move_Toy_Four")
                {
                    green = _list_of_target[i].Target_count + green;
                }
            }

            // Appends one name per missing toy. For example, red = 7 adds "Move_Toy_One" seven
            // times. The list is not cleared here, so earlier entries stay ahead of these.
            for (int i = red; i > 0; i--)
            {
                _pet_generate_indexes.Add("Move_Toy_One");
            }
            for (int i = yellow; i > 0; i--)
            {
                _pet_generate_indexes.Add("Move_Toy_Two");
            }
            for (int i = blue; i > 0; i--)
            {
                _pet_generate_indexes.Add("Move_Toy_Three");
            }
            for (int i = green; i > 0; i--)
            {
                _pet_generate_indexes.Add("Move_Toy_Four");
            }

            // Generation is switched on only if some toy is still owed and "Move_Toy_Two" is not
            // among _random_indexes. Otherwise is_generate_toys keeps its previous value.
            if (_pet_generate_indexes.Count > 0 && !_random_indexes.Contains("Move_Toy_Two"))
            {
                is_generate_toys = true;
            }

         
        }
        
        /// <summary>
        /// Records one point in the given column: the bottom cell if it is not "None", else the
        /// cell just above the run of "None" cells at the bottom. The scan never goes above
        /// current_row. Points are kept once each, so several toys in one column add a single
        /// point.
        /// </summary>
        public void Add_Border(int current_row, int current_col)
        {
            int row = -1, col = -1;
            // The bottom cell is on the board, so the point is simply (rows - 1, current_col).
            if (_matrix[rows - 1, current_col] != "None")
            {
                row = rows - 1;
                col = current_col;
            }
            else
            {
                // Walks up while cells are "None". For example, with rows = 9 and current_row = 2,
                // if rows 8 and 7 are "None" and row 6 is not, row becomes 7, then 6, and the loop
                // stops, giving (6, col). If every cell below current_row is "None", the result is
                // (current_row, col). For the shown callers the starting cell is not "None", so
                // the point is never (-1, -1).
                for (int i = rows-1; i >= current_row+ 1; i--)
                {
                    if (_matrix[i, current_col] == "None")
                    {
                        row = i-1;
                        col = current_col;
                    }
                    else
                    {
                        break;
                    }
                }
            }
            // Point is a value type, so Contains compares row and col and the same point is not
            // stored twice.
            if (!treasureBorder.Contains(new Point(row, col)))
                treasureBorder.Add(new Point(row, col));
        }

        public override void SetAdRectangle()
        {
            // The banner is centred horizontally at 300 wide, 50 high, and y = 750.
            screenManager.adProviderRectangle = new Rectangle((Device_Width - 300) / 2, 750, 300, 50);
            // Runs after adProviderRectangle is assigned, so anything it reads from that field
            // already holds the new rectangle.
            base.SetAdRectangle();
        }

        public override void LoadContent()
        {
        }

        /// <summary>
        /// Picks a file name and a scale for the given key, loads that Spine atlas and skeleton
        /// JSON, and stores the data under the key it was given. Because of that, several keys can
        /// share one file at different sizes: "tnt_small_effect" reuses "tnt_big_effect" at 0.35
        /// instead of 0.7. Keys with no branch load the file of the same name at scale 1.
        /// </summary>
        void LoadSpine(string _toy_name)
        {
            string file_name = _toy_name;
            float scale = 1f;
            if (_toy_name == "js_640")
            {
                scale = .55f;
            }
            else if (_toy_name == "ui_tuto_hand")
            {

                // "ui_tuto_hand" is caught here first, so it loads "hand" at scale 1.
                file_name = "hand";
            }
            else if (_toy_name == "bao_lan" || _toy_name == "sky_gift_effect" )
            {

                scale = 0.4f;
            }
            else if (_toy_name == "star_effect")
            {
                file_name = "danxiao_remove_1";
                scale = 0.75f;
            }
            else if (_toy_name == "tnt")
            {
                scale = 0.5f;
            }
            else if (_toy_name == "logo")
            {
                scale = 0.75f;
            }
            else if (_toy_name == "tnt_big_effect")
            {
                scale = 0.7f;
            }
            else if (_toy_name == "tnt_small_effect")
            {
                // Same files as "tnt_big_effect" at half its scale, held under a separate key.
                scale = 0.35f;
                file_name = "tnt_big_effect";
            }
            else if (_toy_name == "helperPersonageCat")
            {
                scale = 0.12f;
            }
            else if (_toy_name == "helperPersonageMonkey")
            {
                scale = 0.1f;
            }

            else if (_toy_name == "shuffling")
            {
                scale = 0.7f;
            }

            else if (_toy_name == "helperPersonagePenguin")
            {
                scale = 0.1f;
            }

            else if (_toy_name == "helperPersonageRabbit")
            {
                scale = 0.05f;
            }
            else if (_toy_name == "lihe")
            {
                scale =.4f;
            }
            else if (_toy_name == "lihe2")
            {
                scale = .2f;
                file_name = "lihe";
            }
            else if (_toy_name == "lion_ani2")
            {
                // Replace removes every "2", so "lion_ani2" loads "lion_ani" under its own key at
                // 0.78.
                file_name = _toy_name.Replace("2", "");
                scale = 0.78f;
            }
            else if (_toy_name == "rabbit_ani2")
            {
                file_name = _toy_name.Replace("2", "");
                scale = 0.7f;
            }
            else if (_toy_name == "panda_ani2")
            {
                file_name = _toy_name.Replace("2", "");
                scale = 0.77f;
            }
            else if (_toy_name == "soodal_ani2")
            {
                file_name = _toy_name.Replace("2", "");
                scale = 0.9f;
            }
            else if (_toy_name == "lion_ani3")
            {
                file_name = _toy_name.Replace("3", ""); 
                scale = 0.702f;
            }
            else if (_toy_name == "rabbit_ani3")
            {
                file_name = _toy_name.Replace("3", "");
                scale = 0.63f;
            }
            else if (_toy_name == "panda_ani3")
            {
                file_name = _toy_name.Replace("3", "");
                scale = 0.693f;
            }
            else if (_toy_name == "soodal_ani3")
            {
                file_name = _toy_name.Replace("3", "");
                scale =0.8099999f;
            }
            else if (_toy_name == "double_rubik_effect")
            {
                scale = 0.8f;
            }
            else if (_toy_name == "board_girl2" || _toy_name == "board_girl")
            {
                scale = .6f;
                file_name = "board_girl";
            }
            else if (_toy_name == "missile_up" || _toy_name == "missile_down" || _toy_name == "missile_left" || _toy_name == "missile_right")
            {
                // All four directions share the "missile" files at scale 1, each under its own
                // key.
                file_name = "missile";
            }
            else if (_toy_name == "missile_big_up" || _toy_name == "missile_big_down" || _toy_name == "missile_big_left" || _toy_name == "missile_big_right")
            {
                scale = 1f;
                file_name = "missile_big";
            }
            else if (_toy_name == "ui_tuto_hand")
            {
                scale = 1.5f;
            }
            else if (_toy_name == "winAnim")
            {
                scale = .5f;
            }

            // Empty prefix, so the asset paths are just the file name plus extension.
            string p = "";

            Atlas atlas = new Atlas(p + file_name + ".atlas", new Spine.XnaTextureLoader(Instance.screenManager.GraphicsDevice));
            SkeletonJson json = new SkeletonJson(atlas);

            // Must be set before ReadSkeletonData, because SkeletonJson applies the scale to the
            // data while it reads it.
            json.Scale = scale;
            SkeletonData skeletonData = json.ReadSkeletonData(p + file_name + ".json");
            // Keyed by _toy_name and not file_name, so callers look up the name they passed in.
            _skeletonData.Add(_toy_name, skeletonData);
            for (int i = 0; i < skeletonData.Animations.Count; i++)
            {
            }
        }

        /// <summary>
        /// Decodes an image from the given asset manager into a texture on the screen's graphics
        /// device.
        /// </summary>
        private Texture2D LoadImage(string path, AssetManager _assets)
        {
            // The using block disposes the asset stream once FromStream has returned.
            using (var stream = _assets.Open(path))
                return Texture2D.FromStream(screenManager.GraphicsDevice, stream);
        }

        private void UpdateBackground()
        {
            // The same sixteen entries repeated four times, added up as running totals below.
            int[] levelCounts = { 25, 30, 14, 22, 23, 24, 24, 24, 18, 18, 13, 20, 12, 24, 11, 23,
                                    25, 30, 14, 22, 23, 24, 24, 24, 18, 18, 13, 20, 12, 24, 11, 23,
                                    25, 30, 14, 22, 23, 24, 24, 24, 18, 18, 13, 20, 12, 24, 11, 23,
                                    25, 30, 14, 22, 23, 24, 24, 24, 18, 18, 13, 20, 12, 24, 11, 23};
            int count = 0;
            for (int i = 0; i < levelCounts.Length; i++)
            {
                // The check runs before each entry is added. For levelNumber = 30: count 0 fails,
                // count 25 fails, count 55 passes, and the background loads. The last entry is
                // added but never checked, so any levelNumber above 1277 loads nothing and
                // gameBackground keeps its previous texture.
                if (levelNumber <= count)
                {
                    Load_BackGround("portrait.jpg");
                    break;
                }
                count += levelCounts[i];
            }
            // For example, worldNumber 3 and levelNumber 100 give 100 - 96 = 4.
            calculateLevel = levelNumber - ((worldNumber - 1) * 48);
        }

        /// <summary>
        /// Loads a texture from the activity's assets into gameBackground and sets the part of it
        /// that is drawn.
        /// </summary>
        private void Load_BackGround(string path)
        {
            using (var stream = Activity1._instance.Assets.Open(path))
            {
                gameBackground = Texture2D.FromStream(screenManager.GraphicsDevice, stream);
            }
            // Centres a device-sized window on the image and raises it by 50 pixels. A 1080x1920
            // image on a 720x1280 device gives x = 180 and y = 320 - 50 = 270. An image smaller
            // than the device gives negative offsets.
            gameBackgroundSource = new Rectangle((gameBackground.Width - Device_Width) / 2, ((gameBackground.Height - Device_Height) / 2) - 50, Device_Width, Device_Height);

        }
        void state_Complete(AnimationState state, int trackIndex, int loopCount)
        {


        }
        public override void UnloadContent()
        {

        }
    }
}
