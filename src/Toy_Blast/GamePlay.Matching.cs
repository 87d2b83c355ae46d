using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Shared;
using Toy_Blast.Code_Files;
using Toy_Blast.Code_Files.Fixed_Items;

namespace Toy_Blast
{
    sealed partial class GamePlay : GameScreen
    {
        /// <summary>
        /// Accessor ids of TweenAccesors.TweenTexture2D.
        /// </summary>
        public enum TweenTexture2DValues
        {
            POSITION = 1,
            SCALE = 3,
            ROTATION = 4,
            ALPHA = 5
        }

        /// <summary>
        /// Accessor ids of TweenAccesors.TweenObject.
        /// </summary>
        public enum TweenObjectValues
        {
            POSITION_X = 0,
            POSITION_Y = 1,
            POSITION_XY = 2
        }

        static readonly Point[] _sides = { new Point(1, 0), new Point(-1, 0), new Point(0, 1), new Point(0, -1) };

        /// <summary>
        /// Finds the goal with this Index; position is -1 when the level has none.
        /// </summary>
        public bool ResourcesToCollect(string index, out int position)
        {
            position = _list_of_target.FindIndex(t => t.Index == index);
            return position != -1;
        }

        /// <summary>
        /// True when the cell is already in _listOfMatchedBlock.
        /// </summary>
        bool InMatchedBlocks(int row, int col)
        {
            return _listOfMatchedBlock.Exists(b => b.Row == row && b.Col == col);
        }

        /// <summary>
        /// True when a merge action already waits on the cell.
        /// </summary>
        bool InMergedAction(int row, int col)
        {
            return _list_Of_Merge_Power.Exists(m => m.Row == row && m.Col == col);
        }

        bool InBoard(int row, int col)
        {
            return row >= 0 && row < rows && col >= 0 && col < cols;
        }

        /// <summary>
        /// One flood-fill step: the side neighbours with the same match colour join the group.
        /// </summary>
        void AddAdjacentMatchedBlocks(int row, int col)
        {
            int color = _matching_mapping[_matrix[row, col]];
            int other;
            foreach (Point side in _sides)
            {
                int r = row + side.X, c = col + side.Y;
                if (InBoard(r, c) && _matching_mapping.TryGetValue(_matrix[r, c], out other) && other == color && !InMatchedBlocks(r, c))
                    _listOfMatchedBlock.Add(new Block(r, c, ""));
            }
        }

        /// <summary>
        /// One flood-fill step over touching specials (movable names holding "Blast").
        /// </summary>
        void AddAdjacentSpecialBlocks(int row, int col)
        {
            foreach (Point side in _sides)
            {
                int r = row + side.X, c = col + side.Y;
                if (InBoard(r, c) && _matrix[r, c][0] == 'M' && _matrix[r, c].Contains("Blast") && !InMatchedBlocks(r, c))
                    _listOfMatchedBlock.Add(new Block(r, c, ""));
            }
        }

        /// <summary>
        /// A tap on a cube (kind "Block") or a cat box. A group of two or more uses a move, hits
        /// each obstacle beside it once, and leaves the board; 5-6 cubes leave a rocket on the
        /// tapped cell, 7-8 a bomb, 9 or more a colour cube. Closed cat boxes open instead.
        /// </summary>
        void GemsMatching(int row, int col, string kind)
        {
            _listOfMatchedBlock.Clear();
            _listOfMatchedBlock.Add(new Block(row, col, ""));
            for (int i = 0; i < _listOfMatchedBlock.Count; i++)
                AddAdjacentMatchedBlocks(_listOfMatchedBlock[i].Row, _listOfMatchedBlock[i].Col);
            int count = _listOfMatchedBlock.Count;
            if (count < 2)
            {
                _listOfMatchedBlock.Clear();
                AudioManager.PlaySound("wrong_piece");
                return;
            }

            canDetectTouch = false;
            isIceDeleted = false;
            if (moves > 0)
            {
                moves--;
                if (counter_for_generate_toys < max_counter_for_toys)
                    counter_for_generate_toys++;
            }
            match.PlaySound();
            string name = _matrix[row, col];
            if (kind == "Block")
            {
                string color = "" + _matching_mapping[name];
                for (int i = 0; i < rows; i++)
                    for (int j = 0; j < cols; j++)
                        _is_adjacent_touch[i, j] = false;
                foreach (Block block in _listOfMatchedBlock)
                {
                    foreach (Point side in _sides)
                    {
                        int r = block.Row + side.X, c = block.Col + side.Y;
                        if (InBoard(r, c) && !_is_adjacent_touch[r, c] && !InMatchedBlocks(r, c))
                        {
                            _is_adjacent_touch[r, c] = true;
                            HitCell(r, c, color);
                        }
                    }
                }
                foreach (Block block in _listOfMatchedBlock)
                    DeleteBlockFromList(block.Row, block.Col, -1, false, false);

                string special = "";
                if (count >= 9)
                {
                    special = "Move_Color_Blast_" + color;
                    Initialize_Achievement(27);
                }
                else if (count >= 7)
                {
                    special = "Move_Bomb_Blast";
                    Initialize_Achievement(25);
                }
                else if (count >= 5)
                {
                    special = ran.Next(0, 2) == 0 ? "Move_Horizontal_Blast" : "Move_Vertical_Blast";
                    Initialize_Achievement(24);
                }
                if (special != "")
                {
                    AudioManager.PlaySound("create_special");
                    _matrix[row, col] = special;
                }
            }
            else
            {
                foreach (Block block in _listOfMatchedBlock)
                {
                    if (name == "Move_Cat_Close")
                        _matrix[block.Row, block.Col] = "Move_Cat_Open";
                    else
                        DeleteBlockFromList(block.Row, block.Col, -1, false, false);
                }
            }
            _listOfMatchedBlock.Clear();
            listOfMovingScore.Add(new ShowPoints(Vector2(leftGap + col * imageWidth + imageWidth / 2, upperGap + row * imageHeight), 20 * count * count, name));
            canSetMoveindexMatrix = true;
        }

        /// <summary>
        /// Takes the piece at (row, col) off the board. is_special: hit by a rocket, bomb, colour
        /// cube or the hammer (see HitCell); otherwise it leaves as a matched piece, a rescued toy
        /// or a special merged into a combination (is_merge). position is the goal it counts for,
        /// -1 to look it up by the piece.
        /// </summary>
        public void DeleteBlockFromList(int row, int col, int position, bool is_special, bool is_merge)
        {
            if (is_special && !is_merge)
            {
                HitCell(row, col, "");
                return;
            }
            PopBubble(row, col);
            string name = _matrix[row, col];
            if (position != -1 || ResourcesToCollect(GoalOf(name), out position))
                _listOfCollect.Add(new Collect(row, col, position, 0f, false, is_merge));
            else
                _supernova_particle_effects.Add(new SuperNova_Particle_Effect(name, row, col, false));
            _matrix[row, col] = "Blank";
            _bombMovesMatrix[row, col] = -1;
            _is_toy_matrix[row, col] = false;
        }

        /// <summary>
        /// The goal a piece counts for when it leaves the board: cubes by colour, jars, freed
        /// butterflies; other pieces (toys, beach balls, pig banks, lamps, ice) by their name.
        /// </summary>
        string GoalOf(string name)
        {
            int color;
            if (_matching_mapping.TryGetValue(name, out color) && !name.Contains("Cat"))
                return "Move_Block" + color;
            if (name.Contains("Jar"))
                return "Jar";
            if (name.Contains("Fly") || name == "Move_Cat_Open")
                return "ButterFly";
            return name;
        }

        void PopBubble(int row, int col)
        {
            if (_Bubble_matrix[row, col])
            {
                int position;
                if (ResourcesToCollect("Bubble", out position))
                    _listOfCollect.Add(new Collect(row, col, position, 13, "Bubble", _image_mapping_data["Bubble"].scale, 0f));
                _xml_animations.Add(new Xml_Animation(row, col, "bubble", true, false));
                _Bubble_matrix[row, col] = false;
            }
        }

        /// <summary>
        /// One hit on a cell. color is the colour digit of a match beside the cell, or "" for a
        /// rocket, bomb, colour cube or hammer, which also clears plain pieces and fires specials.
        /// </summary>
        void HitCell(int row, int col, string color)
        {
            bool blast = color == "";
            string name = _matrix[row, col];
            string digit = name.Substring(name.Length - 1);
            if (blast)
                PopBubble(row, col);

            if (name == "Fixed_Bowling")
            {
                _listOfBowling.RemoveAll(b => b.CheckForAdjacent(row, col, color));
            }
            else if (name == "Fixed_Ring")
            {
                _listOfStatue.RemoveAll(s => s.CheckForAdjacent(row, col, color));
            }
            else if (name == "Fixed_Rotor")
            {
                foreach (Rotor rotor in _listOfRotor)
                    rotor.CheckForAdjacent(row, col, color);
            }
            else if (name == "Fixed_Stack")
            {
                foreach (StackerRing stack in _listOfStack)
                    stack.CheckForAdjacent(row, col, color);
            }
            else if (name == "Fixed_Brick" || name == "Fixed_Brick_Layer_One" || name == "Fixed_Gum")
            {
                brick.PlaySound();
                _matrix[row, col] = "Blank";
            }
            else if (name == "Fixed_Metal" || name == "Move_Soap" || name == "Move_Crab")
            {
                // Only rockets, bombs and the hammer clear these; soap blows bubbles.
                if (blast)
                {
                    _matrix[row, col] = "Blank";
                    if (name == "Move_Soap")
                        ShootBubbles(Vector2(leftGap + col * imageWidth + imageWidth / 2, upperGap + row * imageHeight + imageHeight / 2), 3);
                }
            }
            else if (name == "Move_Gum")
            {
                _matrix[row, col] = "Fixed_Gum";
            }
            else if (name.StartsWith("Fixed_Brick_Layer_"))
            {
                brick.PlaySound();
                _matrix[row, col] = name == "Fixed_Brick_Layer_Four" ? "Fixed_Brick_Layer_Three" : name == "Fixed_Brick_Layer_Three" ? "Fixed_Brick_Layer_Two" : "Fixed_Brick_Layer_One";
            }
            else if (name.StartsWith("Fixed_Brick_Block"))
            {
                if (blast || color == digit)
                {
                    colored_brick.PlaySound();
                    _matrix[row, col] = "Blank";
                }
            }
            else if (name == "Fixed_Ice")
            {
                ice.PlaySound();
                _listOfIce.Remove(new Point(row, col));
                isIceDeleted = true;
                DeleteBlockFromList(row, col, -1, false, false);
            }
            else if (name == "Fixed_Cage_Ice")
            {
                _matrix[row, col] = "Fixed_Ice";
            }
            else if (CheckForCage(row, col))
            {
                // The cage breaks and frees the piece inside.
                AudioManager.PlaySound("glass");
                _matrix[row, col] = name.StartsWith("Fixed_Cage1_Block") ? "Move_Block" + digit : name.Replace("Fixed_", "Move_");
            }
            else if (name.StartsWith("Move_Fly_Lock"))
            {
                if (blast || color == digit)
                    _matrix[row, col] = "Move_Fly" + digit;
            }
            else if (name.StartsWith("Move_Jar") || name.StartsWith("Move_Fly") || name.StartsWith("Move_Hat"))
            {
                if (blast || color == digit)
                    DeleteBlockFromList(row, col, -1, false, false);
            }
            else if (name == "Move_Ufo_One")
            {
                _matrix[row, col] = "Move_Ufo_Two";
                _ufo_matrix[row, col] = true;
            }
            else if (name == "Move_Ufo_Two")
            {
                // Lit by a match on the move before: a second move in a row collects it.
                if (!_ufo_matrix[row, col])
                    DeleteBlockFromList(row, col, -1, false, false);
            }
            else if (name == "Move_Thief_Pig")
            {
                if (blast)
                    _matrix[row, col] = "Move_Pig_Bank";
            }
            else if (name == "Move_Easter_Egg" || name == "Move_Pumpkin_One" || name == "Move_Pumpkin_Two")
            {
                _matrix[row, col] = name == "Move_Easter_Egg" ? "Move_Chocolate_Egg" : name == "Move_Pumpkin_One" ? "Move_Pumpkin_Two" : "Move_Pumpkin_Three";
            }
            else if (name == "Move_Beach" || name == "Move_Chocolate_Egg" || name == "Move_Pumpkin_Three" || name == "Move_Shell" || name.StartsWith("Move_Duck") || (blast && name == "Move_Pig_Bank"))
            {
                DeleteBlockFromList(row, col, -1, false, false);
            }
            else if (name.StartsWith("Fixed_") && name != "Fixed_Igloo")
            {
                foreach (FixedGrid item in _list_of_fixed_items)
                    item.CheckForAdjacent(row, col, color);
            }
            else if (blast)
            {
                HitWithBlast(row, col, name);
            }
        }

        /// <summary>
        /// A blast on a movable piece: specials go off, cat boxes open or leave, plain pieces
        /// leave; toys, teddies and gingerbread stay.
        /// </summary>
        void HitWithBlast(int row, int col, string name)
        {
            // As a tap fires them: each special takes its own cell as it goes off.
            if (name == "Move_Horizontal_Blast" || name == "Move_Vertical_Blast")
            {
                if (name == "Move_Horizontal_Blast")
                    HorizontalGemRowBlast(row, col);
                else
                    VerticalGemColumnBlast(row, col);
                // The hammer's Action_After_Effect empties the matched list right after this hit.
                line_Bullets[line_Bullets.Count - 1].TakeBlocks();
            }
            else if (name.StartsWith("Move_Color_Blast"))
                ColorBlastCode(row, col, name.Substring(name.Length - 1));
            else if (name == "Move_Bomb_Blast")
                BombGemDeletion(row, col, true);
            else if (name == "Move_Cat_Close")
                _matrix[row, col] = "Move_Cat_Open";
            else if (name == "Move_Cat_Open" || _matching_mapping.ContainsKey(name))
                DeleteBlockFromList(row, col, -1, false, false);
        }

        /// <summary>
        /// A crystal takes another of the level's colours after a move.
        /// </summary>
        int Return_Index_For_Crystal(int current)
        {
            List<int> others = _crystal_indexes.FindAll(c => c != current);
            return others.Count == 0 ? current : others[ran.Next(0, others.Count)];
        }

        /// <summary>
        /// Once the blasts of a move are over, lets the pieces fall and the board refill
        /// (SetMoveIndexMatrix); the landing ends in MatrixUpdate.
        /// </summary>
        void MovementOfGems(GameTime gameTime)
        {
            if (canSetMoveindexMatrix && !isUpdateTween && line_Bullets.Count == 0 && _list_of_color_blast.Count == 0
                && _listOfSpecialCreate.Count == 0 && _list_Of_Merge_Power.Count == 0 && !is_all_blast)
            {
                canSetMoveindexMatrix = false;
                isUpdateTween = true;
                // A cake plate takes one layer per move.
                foreach (Bowling_Board board in _listOfBowling)
                    board.is_adjacent_touch = false;
                SetMoveIndexMatrix(gameTime);
            }
        }
    }
}
