/*
 * Resets the game screen for a level and builds the board from packaged text assets. ReInitialize
 * clears all per-level state and loads the grid for the stored level id from Levels.txt. It then
 * fills the spawn and crystal colour lists, builds the random matrix, drops any power blocks
 * picked on the level page onto plain cells, and reads edge markers from Border.txt. Target counts
 * become remaining spawn counts only after the board is final, because pieces already on the board
 * are subtracted. ReadLevel and ReadBorder share one line format: a level id, then '~'-separated
 * sections.
 */
using Toy_Blast.Code_Files;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using Pet_Blast_Rescue.Script.Code_Files;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Toy_Blast.Code_Files.Fixed_Items;
using Panda_Farm_Rescue.Toy_Blast_Mode.Fixed_Items;
using Microsoft.Xna.Framework.Audio;
using GestureType = Microsoft.Xna.Framework.Input.Touch.GestureType;

namespace Toy_Blast {
    sealed partial class GamePlay : Shared.GameScreen {
        #region Fields

        /// <summary>
        /// Order matters here: lists are cleared before the level load, the board must exist before
        /// power blocks are placed, and targets are counted only after those placements.
        /// </summary>
        public override void ReInitialize()
        {
            Shared.AudioManager.ChangeVolume(0.4f);
            myGestureType = GestureType.Tap;
            Virus_Generator._animation = null;
            isDrawHelp = false;
            is_generate_toys = false;
            continue_screen = false;
            is_all_blast = false;
            is_rocket_tool = false;
            help_block_value = -1;
            max_counter_for_toys = 2;
            FixedGrid.object_index_counter = 0;
            pet_rescued_count = 0;
            leftGap = -1;
            _bombMovesCount = 0;
            currentTreasureIndex = -1;
            secondTreasureIndex = -1;
            _initial_indexes.Clear();
            _max_element_in_board.Clear();
            _listOfBowling.Clear();
            _listOfRotor.Clear();
            _list_of_tick.Clear();
            _listOfMatchedBlock.Clear();
            specific_column_for_toys.Clear();
            _list_of_fixed_items.Clear();
            _xml_animations_to_complete.Clear();
            _remaining_new_resource_count.Clear();
            color_cube_change.Clear();
            teddy_animations.Clear();
            specific_column_element.Clear();
            _crystal_indexes.Clear();
            block_indexes.Clear();
            treasureBorder.Clear();
            _star_anim.Clear();
            _pet_generate_indexes.Clear();
            _list_Of_Merge_Power.Clear();
            _listOfIce.Clear();
            listOfMovingScore.Clear();
            _random_indexes.Clear();
            _listOfJumping.Clear();
            _treasuresToCollect.Clear();
            _list_of_new_created_blocks.Clear();
            _supernova_particle_effects.Clear();
            _remain_treasuresToCollect.Clear();
            _listofSwapObjects.Clear();
            _listOfMatrixUpdation.Clear();
            _list_of_target.Clear();
            _listOfCollect.Clear();
            _listOfSpecialCreate.Clear();
            _list_of_swap_elements.Clear();
            _listOfStack.Clear();
            _xml_animations.Clear();
            _listOfStatue.Clear();
            _list_of_color_blast.Clear();

            _listOfSpineAnimations.Clear();
            // levelNumber is 1-based and valid_levels maps it to the stored level id, so level 1
            // uses valid_levels[0]; ReadLevel yields a 1x1 zero grid when the id is absent.
            LevelMatrix.Instance.Level(valid_levels[levelNumber - 1], ReadLevel(valid_levels[levelNumber - 1]));
            starImage[0] = 30; starImage[1] = 30; starImage[2] = 30;
            _DrawHelp = false;
            // Reads _list_of_target and _initial_indexes as they stand after the level load above,
            // so it must follow that call and come before the random matrix is built.
            Add_Random_Indexes();
            CreateRandomMatrix();
            int levelId = valid_levels[levelNumber - 1];
            // The tutorial hand is shown only for these listed level ids, and only when the level
            // being played equals Shared.MainPage.LevelNumber.
            if (levelId == 2 || levelId == 3 || levelId == 4 || levelId == 5 || levelId == 6 ||
                                  levelId == 18 || levelId == 9 || levelId == 12 || levelId == 16 || levelId == 19 ||
                                  levelId == 23 || levelId == 25 || levelId == 31 || levelId == 33 || levelId == 46 ||
                                  levelId == 61 || levelId == 76 || levelId == 91 || levelId == 106 || levelId == 121 ||
                                  levelId == 136 || levelId == 151 || levelId == 166 || levelId == 181 || levelId == 221 ||
                                  levelId == 261 || levelId == 341 || levelId == 381 || levelId == 418 || levelId == 453 ||
                                  levelId == 490 || levelId == 526 || levelId == 563 || levelId == 599 || levelId == 635 ||
                                  levelId == 671 || levelId == 709 || levelId == 749 || levelId == 788 || levelId == 826 ||
                                  levelId == 866 || levelId == 906 || levelId == 946)
            {
                if (Shared.MainPage.LevelNumber == levelNumber)
                    isDrawHelp = true;
            }
            scale_bomb_effect = 1f;
            rotation = 0;
            index = 0;
            delay = 0;
            bullet_number = 0;
            listOfProjectileStone.Clear();
            line_Bullets.Clear();
            bonusGemsList.Clear();
            power_selected = -1;
            isBomb_available = false;
            noOfTreasureAvailable = 0;
            countGap = 0;
            color_cube_row = color_cube_col = -1;
            levelScore = 0;
            canSetMoveindexMatrix = false;
            is_cube_color_change = false;
            _power_description[4] = "Tap any cube to change#it's color!";
            update_matrix = true;
            counter_for_generate_toys = 0;
            _ice_create = null;
            canTypeChange = false;
            is_user_rewarded = false;
            is_bomb_explode = false;
            isUpdateTween = false;
            canDetectTouch = false;
            canFinalTry = false;
            movesBonus = false;
            goalScreenCanMove = false;
            isGameSummaryPage = false;
            canShoot = false;
            canGrow = true;
            isCreateIce = false;
            isCrystalChange = false;
            show_you_win_text = false;
            isRearrangementDone = false;
            isGoalScreen = true;
            canGoFurther = false;
            showMovesBonusText = false;
            noMoreMatch = false;
            noMoreMatchText = false;
            virtualMoves = moves;
            // Each move gets an equal share of the bar image width, scaled down by 1000; for
            // example, a 400-pixel image and 20 moves give 400 / (5 * 1000) = 0.08.
            stepSize = ((_assets[24].Width * (1f)) / ((moves / 4f) * (1000f)));
            bar_length = 0;
            timerOffset = 1f;
            isTimerStart = false;
            delayForGoal = 0;
            canMove = false;
            retry_count++;
            isBannerShow = false;
            Shared.GameSummary.isLevelComplete = false;

            // Existing tweens on _tweenObject are killed first so the new slide-in does not run
            // alongside a leftover one from the previous attempt.
            screenManager.tweenManager.killTarget(_tweenObject);
            _tweenObject.Equation = TweenEngine.TweenEquations.easeOutBack;
            _tweenObject.Location = new Vector2(-500, 0.1f);
            // Two tweens run in parallel: location goes from -500 toward 0 over 1.5 with
            // easeOutBack, and scale goes toward 0.7 over 1.0 with no easing.
            TweenEngine.Timeline.createParallel().beginParallel().push(TweenEngine.Tween.to(_tweenObject, (int)TweenAccesors.ValueType.location, (1.5f)).ease(TweenEngine.TweenEquations.easeOutBack).target(0f))
                .push(TweenEngine.Tween.to(_tweenObject, (int)TweenAccesors.ValueType.scale, (1.0f)).ease(TweenEngine.TweenEquations.easeNone).target(0.7f)).end().start(screenManager.tweenManager);
            // The flag is true only for the duration of UpdateConfiguration, so that call can tell
            // it was reached through a reinitialize.
            isReinitializeMethod = true;
            UpdateConfiguration();
            isReinitializeMethod = false;
            Create_String_Matrix();
            InitializeBorderMatrix();

            panda_game.Initialize();
            // Snapshots every cell of the fresh board as its previous state and resets per-cell
            // touch flags and crystal animation names.
            for (int i = 0; i < rows; i++)
                for (int j = 0; j < cols; j++) {
                    _matrix_previous_state[i, j] = _matrix[i, j];
                    _is_adjacent_touch[i, j] = false;
                    _crystal_animation[i, j] = "";
                }

            // Power picks survive only when the screen was entered from the level page; the flag
            // is then reset, so a later retry starts with every pick cleared.
            if (!Shared.LevelPage.camefromLevelPage) {
                for (int i = 0; i < Shared.LevelPage.Instance.selected_power.Length; i++) {
                    Shared.LevelPage.Instance.selected_power[i] = false;
                }
            }
            Shared.LevelPage.camefromLevelPage = false;

            // Resetting _generated_ball to 0 before each call makes
            // Generate_Matrix_Values_On_Random_Block place exactly one block per selected power;
            // the first power is horizontal or vertical with even odds.
            if (Shared.LevelPage.Instance.selected_power[0]) {
                _generated_ball = 0;
                if (ran.Next(0, 2) == 0) {
                    Generate_Matrix_Values_On_Random_Block("Move_Horizontal_Blast");
                }
                else {
                    Generate_Matrix_Values_On_Random_Block("Move_Vertical_Blast");
                }
            }
            if (Shared.LevelPage.Instance.selected_power[1]) {
                _generated_ball = 0;
                Generate_Matrix_Values_On_Random_Block("Move_Bomb_Blast");

            }
            if (Shared.LevelPage.Instance.selected_power[2]) {
                _generated_ball = 0;
                Generate_Matrix_Values_On_Random_Block("Move_Color_Blast");
            }
            // These run after the power blocks are placed, so match detection and target counting
            // see the final board.
            is_Match_Available();
            ReadBorder(valid_levels[levelNumber - 1]);
            CalculateTargetCounting();
            UpdateBackground();
            if (!screenManager.IsRewardLoaded())
            {
                Shared.ScreenManager.can_load_reward_video = true;
            }
            // Requests an interstitial on every third level: 3, 6, 9 and so on.
            if (levelNumber%3==0)
            {
                screenManager.requestInterstitial = true;
            }
            eyePosition = new Vector2(240, 400);
            eyeScale = new Vector2(5f, 2.5f);
            if (isDrawHelp)
            {
                _hand_spine = new Shared.GamePets("ui_tuto_hand");
                _hand_spine.Initialize();
            }
            base.ReInitialize();
        }
        /// <summary>
        /// Builds a comma-joined string of the listed level numbers in ascending order, then
        /// rebuilds temp from the stored ids that valid_levels holds at those 1-based positions.
        /// </summary>
        void GetActualLevelNumber() {
            string temp = "";
            int[] levels_with_3_star = {
                118,
                168,
                188,
                195,
                206,
                231,
                243,
                244,
                254,
                279
            };
            Array.Sort(levels_with_3_star);
            for (int i = 0; i < levels_with_3_star.Length; i++) {
                temp += levels_with_3_star[i] + ",";
            }

            int[] levels_with_3_star1 = {
                279,
                293,
                295,
                297,
                298,
                301,
                303,
                304,
                307,
                309,
            };
            temp = "";
            for (int i = 0; i < levels_with_3_star1.Length; i++) {
                // Each listed number is a 1-based position, so valid_levels must have at least
                // that many entries; 279 reads valid_levels[278].
                temp += valid_levels[levels_with_3_star1[i] - 1] + ",";
            }

        }

        /// <summary>
        /// Each target kind is mapped to a key and the board names counted against it; the first
        /// name after the count is the key. Chicken, Pearl and ButterFly targets are keyed by
        /// differently named pieces, and kinds not listed add nothing.
        /// </summary>
        void CalculateTargetCounting()
        {
            for (int i = 0; i < _list_of_target.Count; i++)
            {
                switch (_list_of_target[i].Index)
                {
                    case "Move_Beach":
                        AddtoDictionary(_list_of_target[i].Target_count, _list_of_target[i].Index, "Move_Beach", "Move_Beach", "Fixed_Beach");
                        break;
                    case "Chicken":
                        AddtoDictionary(_list_of_target[i].Target_count, "Move_Easter_Egg", "Move_Easter_Egg", "Fixed_Easter_Egg");
                        break;
                    case "Jar":
                        AddtoDictionary(_list_of_target[i].Target_count, "Move_Jar1", "Move_Jar1", "Move_Jar2", "Move_Jar3", "Move_Jar4", "Move_Jar5", "Move_Jar6");
                        break;
                    case "Pearl":
                        AddtoDictionary(_list_of_target[i].Target_count, "Move_Pumpkin_One", "Move_Pumpkin_One");
                        break;
                    case "Move_Pig_Bank":
                        AddtoDictionary(_list_of_target[i].Target_count, "Move_Pig_Bank", "Move_Pig_Bank", "Fixed_Pig_Bank", "Move_Thief_Pig", "Fixed_Thief_Pig");
                        break;
                    case "Move_Ufo_Two":
                        AddtoDictionary(_list_of_target[i].Target_count, "Move_Ufo_One", "Move_Ufo_One");
                        break;
                    case "Move_Toy_Two":
                        AddtoDictionary(_list_of_target[i].Target_count, "Move_Toy_Two", "Move_Toy_Two");
                        break;
                    case "ButterFly":
                        AddtoDictionary(_list_of_target[i].Target_count, "Move_Fly_Lock1", "Move_Fly_Lock1", "Move_Fly_Lock2", "Move_Fly_Lock3", "Move_Fly_Lock4", "Move_Fly_Lock5", "Move_Fly_Lock6");
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Subtracts the number of board cells whose name is one of the similar items from the
        /// target. For example, a target of 10 with three "Move_Jar2" cells on the board stores 7
        /// under "Move_Jar1". If the board already holds more than the target, the stored value is
        /// negative.
        /// </summary>
        void AddtoDictionary(int total_target_count, params string[] indices)
        {
            string original_index = indices[0];
            List<string> similar_items = new List<string>();
            // indices[0] is only the key; it is counted on the board only when it is repeated
            // later in the list, as every case in CalculateTargetCounting does. Repeated names do
            // not count twice, because Contains tests membership.
            for (int i = 1; i < indices.Length; i++)
            {
                similar_items.Add(indices[i]);
            }
            int maxItemInBoard = 0;
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < cols; j++)
                {
                    if (similar_items.Contains(_matrix[i, j]))
                    {
                        maxItemInBoard++;
                    }
                }
            }

            int actualtarget = total_target_count - maxItemInBoard;
            // For piggy bank targets the key becomes "Move_Thief_Pig" when thief pigs are in the
            // spawn list but plain piggy banks are not, so the count follows the piece that can
            // actually spawn.
            if (original_index == "Move_Pig_Bank")
            {
                if (_random_indexes.Contains("Move_Thief_Pig") && !_random_indexes.Contains("Move_Pig_Bank"))
                {
                    _remaining_new_resource_count.Add("Move_Thief_Pig", actualtarget);
                }
                else
                    _remaining_new_resource_count.Add(original_index, actualtarget);
            }
            else
                _remaining_new_resource_count.Add(original_index, actualtarget);

        }

        /// <summary>
        /// Loads each level id from 663 to 1065 through the one-argument LevelMatrix overload and
        /// flattens virtualMatrix into a string. Commas separate columns and '~' separates rows, so
        /// a 2x2 grid [a,b;c,d] becomes "a,b~c,d", the row layout Levels.txt uses after the id.
        /// </summary>
        void Print_Levels()
        {

            for (int levels = 663; levels <= 1065; levels++)
            {
                specific_column_element.Clear();
                LevelMatrix.Instance.Level(levels);
                string temp = "";
                for (int i = 0; i < rows; i++)
                {
                    for (int j = 0; j < cols; j++)
                    {
                        if (j == (cols - 1))
                        {
                            temp += virtualMatrix[i, j];
                        }
                        else
                        {
                            temp = temp + virtualMatrix[i, j] + ",";
                        }
                    }
                    if (i != rows - 1)
                        temp = temp + "~";
                }
            }

        }

        private void ReadBorder(int levelNumber)
        {
            string data = "";
            // Lines look like "id~row,col,value#row,col,value#"; reading stops at end of file, at
            // the first empty line, or once the matching id has been handled.
            using (Stream stream = Shared.Activity1._instance.Assets.Open("Border.txt"))
            using (StreamReader reader = new StreamReader(stream))
            {
                while ((data = reader.ReadLine()) != "") //-- Read all the lines here
                {
                    if (data == null)
                        break;
                    if (data == "")
                        return;
                    string[] toy_blocks = data.Split('~');
                    // Only the first line whose id matches is used; Convert.ToInt32 throws on a
                    // non-numeric id.
                    if (Convert.ToInt32(toy_blocks[0]) == levelNumber)
                    {
                        string[] val = toy_blocks[1].Split('#');
                        for (int i = 0; i < val.Length; i++)
                        {
                            // A trailing '#' leaves an empty last piece, which is skipped here.
                            if (val[i] != "")
                                AssignBorder(val[i]);
                        }
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Lines look like "id~row~row..." with comma-separated cell values. The grid has one row
        /// per section after the id, and its width is taken from the first row; for example,
        /// "7~1,2,3~4,5,6" gives a 2x3 grid.
        /// </summary>
        private int[,] ReadLevel(int levelNumber)
        {
            string data = "";
            using (Stream stream = Shared.Activity1._instance.Assets.Open("Levels.txt"))
            using (StreamReader reader = new StreamReader(stream))
            {
                while ((data = reader.ReadLine()) != "") //-- Read all the lines here
                {
                    if (data == null)
                        break;
                    // An empty line ends the search just like end of file, so levels listed after
                    // a blank line are never found.
                    if (data == "")
                        return new int[1, 1];

                    string[] toy_blocks = data.Split('~');

                    if (Convert.ToInt32(toy_blocks[0]) == levelNumber)
                    {
                        int[,] grid = new int[toy_blocks.Length - 1, toy_blocks[1].Split(',').Length];
                        for (int i = 1; i < toy_blocks.Length; i++)
                        {
                            // An empty row section leaves that grid row as zeros, and a row longer
                            // than the first one would index past the grid width.
                            if (toy_blocks[i] != "")
                            {
                                string[] toy_block_value = toy_blocks[i].Split(',');
                                for (int j = 0; j < toy_block_value.Length; j++)
                                {
                                    grid[i - 1, j] = Convert.ToInt32(toy_block_value[j]);
                                }
                            }
                        }
                        return grid;
                    }
                }
            }
            return new int[1, 1];
        }

        /// <summary>
        /// An entry "r,c,v" stores v at borderMatrix_above[r, c]; both indices must fall within
        /// that matrix.
        /// </summary>
        private void AssignBorder(string entry)
        {
            string[] values = entry.Split(',');
            borderMatrix_above[Convert.ToInt32(values[0]), Convert.ToInt32(values[1])] = values[2];
        }
        /// <summary>
        /// Retries by calling itself: each call picks a random cell and places the block only if
        /// CheckSimpleBlock accepts it. Once _generated_ball reaches 1, the next call does nothing
        /// and the recursion unwinds, so every failed pick adds one level of depth.
        /// </summary>
        public void Generate_Matrix_Values_On_Random_Block(string matrix_value)
        {
            if (_generated_ball < 1)
            {
                int rand_row = ran.Next(0, rows);
                int rand_col = ran.Next(0, cols);
                if (CheckSimpleBlock(rand_row, rand_col))
                {
                    if (matrix_value == "Move_Color_Blast") {
                        // The colour blast keeps the last character of the replaced cell's name as
                        // its suffix; for example, "Move_Block3" becomes "Move_Color_Blast_3".
                        _matrix[rand_row, rand_col] = "Move_Color_Blast_" + _matrix[rand_row, rand_col][_matrix[rand_row, rand_col].Length - 1];
                        // Marks the new special block in _bombMovesMatrix with -1, set the same
                        // way in both branches.
                        _bombMovesMatrix[rand_row, rand_col] = -1;
                    }
                    else {
                        _matrix[rand_row, rand_col] = matrix_value;
                        _bombMovesMatrix[rand_row, rand_col] = -1;
                    }

                    _generated_ball++;
                }
                Generate_Matrix_Values_On_Random_Block(matrix_value);
            }
        }
        #endregion
        /// <summary>
        /// Clears the targets only; everything else is reset by ReInitialize.
        /// </summary>
        public void InitializeForLevelPage() {
            _list_of_target.Clear();
        }

        /// <summary>
        /// Collects the coloured-block targets (Move_Block1 to Move_Block6) into the spawn list
        /// without duplicates. It then turns every block name in that list into its digit and adds
        /// initial indexes in the range 1 to 6. The result is a duplicate-free list of block
        /// numbers in block_indexes.
        /// </summary>
        private void Add_Random_Indexes()
        {
            int j;
            string s;
            for (j = 0; j < _list_of_target.Count; j++)
            {
                s = _list_of_target[j].Index;
                if (s == "Move_Block1" || s == "Move_Block2" || s == "Move_Block3" || s == "Move_Block4" ||
                    s == "Move_Block5" || s == "Move_Block6")
                {
                    if (!_random_indexes.Contains(_list_of_target[j].Index))
                    {
                        _random_indexes.Add(_list_of_target[j].Index);
                    }
                }
            }
            for (int i = 0; i < _random_indexes.Count; i++)
            {
                s = _random_indexes[i];
                if (s == "Move_Block1" || s == "Move_Block2" || s == "Move_Block3" || s == "Move_Block4" ||
                    s == "Move_Block5" || s == "Move_Block6")
                {
                    // Appending "" turns the final character into a string, so "Move_Block4" gives
                    // 4; only single-digit suffixes work.
                    int temp = Convert.ToInt32(_random_indexes[i][_random_indexes[i].Length - 1] + "");
                    if (!block_indexes.Contains(temp))
                        block_indexes.Add(temp);
                }
            }

            for (int i = 0; i < _initial_indexes.Count; i++)
            {
                if (_initial_indexes[i] >= 1 && _initial_indexes[i] <= 6)
                {
                    int temp = _initial_indexes[i];
                    if (!block_indexes.Contains(temp))
                        block_indexes.Add(temp);
                }
            }
            // Crystal colours are seeded from block_indexes only when the list is empty;
            // ReInitialize clears it, so each restart reseeds it.
            if (_crystal_indexes.Count == 0)
            {
                for (int i = 0; i < block_indexes.Count; i++)
                {
                    _crystal_indexes.Add(block_indexes[i]);
                }
            }
        }

        /// <summary>
        /// Numbers 1 to 6 become "Move_Block" names and 7 becomes "Move_Beach"; other values are
        /// ignored, and duplicates are not checked here, unlike in Add_Random_Indexes.
        /// </summary>
        public void AddIndex_to_list(params int[] list)
        {
            for (int i = 0; i < list.Length; i++)
            {
                if (list[i] >= 1 && list[i] <= 6)
                    _random_indexes.Add("Move_Block" + list[i]);
                else if (list[i] == 7)
                    _random_indexes.Add("Move_Beach");
            }
        }
    }
}
