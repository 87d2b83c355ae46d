/*
 * Runs the board's between-move processing and the level-end checks for the game screen.
 * MatrixUpdate is called repeatedly. Once its gating flags are clear, it ticks bomb timers,
 * spreads ice, animates crystals, flips line blasts and queues crab moves, then runs the pending
 * updaters. When nothing is left pending, it calls Rearrange_finish. That method sets
 * isRearrangementDone, which ReArrangementDone reads to age UFOs, offer continues when moves run
 * out, start the bonus phase or declare a win. GameStatus then moves to the summary screen once
 * every effect list is empty. The steps coordinate only through shared fields such as
 * canDetectTouch, isCreateIce, isCrystalChange and is_bomb_explode.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using Shared;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using TweenEngine;
using Toy_Blast.Code_Files;
using String = System.String;
namespace Toy_Blast
{
    sealed partial class GamePlay: GameScreen
    {
        /// <summary>
        /// Called by MatrixUpdate once no swaps, updaters, crystal animation or new ice remain.
        /// Touch stays locked when moves are exhausted, every target is met or a bomb has just
        /// exploded. Otherwise touch is unlocked and the settled board is copied cell by cell into
        /// _matrix_previous_state. Because the cells are strings, copying the references is enough.
        /// </summary>
        public void Rearrange_finish()
            {
            is_Match_Available();
            if (moves == 0 || AllResources_collected() || is_bomb_explode)
            {
                canDetectTouch = false;
                isRearrangementDone = true;
            }
            else
            {
                canDetectTouch = true;
                for (int i = 0; i < GamePlay.rows; i++)
                    for (int j = 0; j < GamePlay.cols; j++)
                        _matrix_previous_state[i, j] = _matrix[i, j];
                    
            }
            // The help step advances only while help is shown and below max_help_number.
            // UpdateHelpAfterRearrange then reads the new number, so a step of 3 becomes 4 and
            // selects the line-blast hint.
            if (isDrawHelp && helpTextNumber < max_help_number)
            {
                helpTextNumber++;
                _DrawHelp = true;
                UpdateHelpAfterRearrange();
               
            }
            // Set on both branches, so ReArrangementDone always handles the board after every
            // finish.
            isRearrangementDone = true;
        }
        /// <summary>
        /// Maps the just-incremented help step to the block the help should point at. Steps not
        /// listed here leave help_block_value_string unchanged. Only step 2 sets continue_screen.
        /// </summary>
        private void UpdateHelpAfterRearrange()
        {
            int row = -1, col = -1;
            switch (helpTextNumber){
                case 2:
                    continue_screen = true;
                    break;
                case 4:
                    // A returned row of -1 is taken to mean no horizontal blast was found, so a
                    // vertical blast is searched for instead. The vertical name is set even if
                    // that search also finds nothing.
                    Get_Help_element_Available("Move_Horizontal_Blast", out row, out col);
                    if (row == -1)
                    {
                        Get_Help_element_Available("Move_Vertical_Blast", out row, out col);
                        help_block_value_string = "Move_Vertical_Blast";
                    }
                    else
                    {
                        help_block_value_string = "Move_Horizontal_Blast";
                    }
                    break;
                case 6:
                    help_block_value_string = "Move_Bomb_Blast";
                    break;
                case 8:
                        help_block_value_string = "Move_Color_Blast_2";
                    break;
                case 12:
                    // Step 12 uses whatever value cell (4, 4) holds, so the board must have at
                    // least five rows and five columns.
                    help_block_value_string = _matrix[4, 4];
                    break;
                case 36:
                    help_block_value_string = "Move_Cat_Open";
                    break;
            }
        }
        /// <summary>
        /// True only when every target count is exactly zero. An empty target list also returns
        /// true.
        /// </summary>
        private bool AllResources_collected()
        {
            for (int i = 0; i < _list_of_target.Count; i++)
                if (_list_of_target[i].Target_count != 0)
                    return false;
            return true;
        }
        /// <summary>
        /// TreasureTouchBorder runs on every call. The rest waits until canSetMoveindexMatrix,
        /// isCreateIce and isCrystalChange are all false and no teddy animation is queued. Because
        /// TreasureTouchBorder can set canSetMoveindexMatrix or queue a teddy animation, it can
        /// block the rest of this same call.
        /// </summary>
        private void MatrixUpdate(GameTime gameTime)
        {
            TreasureTouchBorder();
            if (!canSetMoveindexMatrix && !isCreateIce && !isCrystalChange && teddy_animations.Count == 0)
            {
               
                if (update_matrix)
                {                   
                        // Sampled before the scan, so bomb timers stop counting down once every
                        // target is met.
                        bool all_collected = AllResources_collected();
                        isCreateIce = false;
                    // IceCreation adds exactly one point on success, so a longer list after
                    // CreateIce means new ice was placed this pass. isCreateIce then also marks
                    // the last list entry as the new ice, for the crystal skip and for
                    // is_ice_present.
                    int _ice_count_before = _listOfIce.Count;
                    CreateIce();
                    if(_ice_count_before < _listOfIce.Count)
                    {
                        canDetectTouch = false;
                        isCreateIce = true;
                        Shared.AudioManager.PlaySound("web_create");
                    }
                    
                        // Cleared before the scan; the first crystal found below sets it again.
                        isCrystalChange = false;
                    
                    for (int i = 0; i < rows; i++)
                    {

                        for (int j = 0; j < cols; j++)
                        {
                            // Each pass lowers every positive bomb counter by one. At most one
                            // bomb explodes per pass. For example, a counter of 1 drops to 0,
                            // which queues a Merge_Power_Action built from the cell's image name
                            // and the last digit of its string. The counter is then set to -1 so
                            // it never ticks again, and the cell is blanked.
                            if (_bombMovesMatrix[i, j] > 0 && !all_collected ) 
                            {
                                _bombMovesMatrix[i, j]--;
                                if (_bombMovesMatrix[i, j] == 0 && !is_bomb_explode)
                                {                                   
                                    _list_Of_Merge_Power.Add(new Merge_Power_Action(i, j, "move_bomb_explode", "Timer_" + _image_mapping_data[GamePlay._matrix[i, j]].image_name,
                                        Convert.ToInt32(_matrix[i, j][_matrix[i, j].Length - 1].ToString()), false));
                                    _bombMovesMatrix[i, j] = -1;
                                    _matrix[i, j] = "Blank";
                                    is_bomb_explode = true;
                                    // Leaves the column loop at once. The checks at the row end
                                    // and at the next cell stop all further timers, crystal
                                    // changes and blast flips for this pass.
                                    break;
                                }
                            }
                            // If is_bomb_explode is still set from an earlier pass, the scan stops
                            // at the first cell, so at most that one cell's counter is lowered.
                            if (is_bomb_explode)
                            {
                                break;
                            }
                            if (_matrix[i, j].Contains("Crystal"))
                            {
                                // The newly iced cell is skipped. Short-circuiting means
                                // _listOfIce is indexed only when isCreateIce is set, which
                                // happens only after a point was added, so the list is not empty
                                // there.
                                if(!isCreateIce || (i != _listOfIce[_listOfIce.Count - 1].X || j != _listOfIce[_listOfIce.Count - 1].Y))
                                    {
                                        // The crystal sound plays once per pass, however many
                                        // crystals change.
                                        if (!isCrystalChange)
                                        {
                                            Shared.AudioManager.PlaySound("crystal");
                                            isCrystalChange = true;
                                           
                                        }
                                         
                                            
                                        
                                            // The last character of the cell string is read as a
                                            // digit. For example, a string ending in 3 gives
                                            // Return_Index_For_Crystal(3), whose result is
                                            // appended to the animation name stored for that cell.
                                            int _timer_count = Convert.ToInt32(_matrix[i, j][_matrix[i, j].Length - 1].ToString());
                                        _crystal_animation[i, j] = "Move_Block_Crystal" + Return_Index_For_Crystal(_timer_count);
                                    }                                  
                               }
                            else if (_matrix[i, j] == "Move_Horizontal_Blast")
                            {
                                _matrix[i, j] = "Move_Vertical_Blast"; 
                            }
                            else if (_matrix[i, j] == "Move_Vertical_Blast")
                            {
                                _matrix[i, j] = "Move_Horizontal_Blast";
                            }
                        }
                        if (is_bomb_explode)
                        {
                            break;
                        }
                    }
                    // While crystals animate, touch is locked. Any running tween on _tweenObject
                    // is killed, and its X is tweened from 0 to 1 over 0.75 seconds.
                    if (isCrystalChange)
                    {
                        canDetectTouch = false;
                        screenManager.tweenManager.killTarget(_tweenObject);
                        _tweenObject.Location = new Vector2(0, 0);
                        TweenEngine.Tween.to(_tweenObject, (int)TweenObjectValues.POSITION_X, 0.75f).target(1).ease(TweenEngine.TweenEquations.easeNone).start(screenManager.tweenManager);

                        // The star fades in and rotates to 75 in parallel over 0.5 seconds, then
                        // fades out over 0.25 seconds. This totals 0.75 seconds, the same as the
                        // _tweenObject tween.
                        _crystal_star.setScale(0.5f, 0.5f);
                        _crystal_star.setRotation(0);
                        TweenEngine.Timeline.createParallel().beginSequence().beginParallel()
                        .push(TweenEngine.Tween.to(_crystal_star, (int)TweenTexture2DValues.ALPHA, 0.5f).target(1).ease(TweenEngine.TweenEquations.easeNone))
                        .push(TweenEngine.Tween.to(_crystal_star, (int)TweenTexture2DValues.ROTATION, 0.5f).target(75).ease(TweenEngine.TweenEquations.easeNone))
                        .end()
                        .push(TweenEngine.Tween.to(_crystal_star, (int)TweenTexture2DValues.ALPHA, 0.25f).target(0).ease(TweenEngine.TweenEquations.easeNone))
                        .end()
                        .start(screenManager.tweenManager);
                    }
                    // Swaps are rebuilt from scratch each pass. A crab gets exactly one swap
                    // entry, and only if isMovement_Available finds a legal neighbour. That
                    // precheck is what lets CheckForCrabMovement's random retry end.
                    _listofSwapObjects.Clear();
                    for (int i = 0; i < rows; i++)
                    {
                        for (int j = 0; j < cols; j++)
                        {
                            if (_matrix[i, j] == "Move_Crab")
                            {
                                if (isMovement_Available(i, j))
                                    CheckForCrabMovement(i, j);
                            }
                        }
                    }
                }
                // While a bomb explosion is pending, no updater runs and none is removed.
                if (!is_bomb_explode)
                {
                    for (int i = 0; i < _listOfMatrixUpdation.Count; i++)
                    {
                        _listOfMatrixUpdation[i].Update();

                    }

                    for (int i = 0; i < _listOfStatue.Count; i++)
                    {
                        _listOfStatue[i].Reset();
                    }
                    // After RemoveAt the index is stepped back, so the element that shifted into
                    // slot i is not skipped.
                    for (int i = 0; i < _listOfMatrixUpdation.Count; i++)
                    {
                        if (_listOfMatrixUpdation[i].can_remove)
                        {
                            _listOfMatrixUpdation.RemoveAt(i);
                            i--;
                        }
                    }
                }
                // isCrystalChange and isCreateIce may have been set earlier in this call. In that
                // case finishing waits for a later call after they clear, since the gate at the
                // top blocks until then.
                if (_listofSwapObjects.Count <= 0 && _listOfMatrixUpdation.Count ==0 && !isCrystalChange && !isCreateIce)
                {


                    Rearrange_finish();
                }
                    
            }
        }
        /// <summary>
        /// Queues a non-crab swap for the cell only when the cell above exists and its string
        /// starts with "M". Cells in row 0 never queue one.
        /// </summary>
        private void CheckForMovement(int _row, int _col)
        {
            if (_row - 1 >= 0)
            {
                if (_matrix[_row - 1, _col][0].ToString() == "M" )
                {
                    _listofSwapObjects.Add(new SwapObjects(_row, _col, false, ""));
                }
            }
        
        }
        /// <summary>
        /// Picks a random direction from 0 to 3 and retries recursively until CrabMovement accepts
        /// one. This ends only if at least one direction is legal, which is why callers test
        /// isMovement_Available first. Each rejected try adds a stack frame.
        /// </summary>
        private void CheckForCrabMovement(int _row, int _col)
        {
            int _direction = ran.Next(0, 4);
            if (CrabMovement(_direction, _row, _col))
                return;
            else
                CheckForCrabMovement(_row, _col);
        }
        /// <summary>
        /// Direction 0 is down (row + 1, "D"), 1 is up ("U"), 2 is left ("L") and 3 is right ("R").
        /// The target must be in bounds, start with "M", not be another crab, contain no "Toy" and
        /// not be the ice created this pass. Any other direction value returns false.
        /// </summary>
        private bool CrabMovement(int direction, int _row, int _col)
        {

            switch (direction)
            {
                case 0:
                    if (_row + 1 < rows)
                    {
                        if (_matrix[_row + 1, _col][0].ToString() == "M" && _matrix[_row + 1, _col] != "Move_Crab" && !_matrix[_row + 1, _col].Contains("Toy") && !is_ice_present(_row + 1, _col))
                        {
                            _listofSwapObjects.Add(new SwapObjects(_row, _col, true, "D"));
                            return true;
                        }
                    }
                    break;
                case 1:
                    if (_row - 1 >= 0)
                    {
                        if (_matrix[_row - 1, _col][0].ToString() == "M" && _matrix[_row - 1, _col] != "Move_Crab" && !_matrix[_row - 1, _col].Contains("Toy") && !is_ice_present(_row - 1, _col))
                        {
                            _listofSwapObjects.Add(new SwapObjects(_row, _col, true, "U"));
                            return true;
                        }
                    }
                    break;
                case 2:
                    if (_col - 1 >= 0)
                    {
                        if (_matrix[_row, _col - 1][0].ToString() == "M" && _matrix[_row, _col - 1] != "Move_Crab" && !_matrix[_row, _col - 1].Contains("Toy") && !is_ice_present(_row, _col - 1))
                        {
                            _listofSwapObjects.Add(new SwapObjects(_row, _col, true, "L"));
                            return true;
                        }
                    }
                    break;
                case 3:
                    if (_col + 1 < cols)
                    {
                        if (_matrix[_row, _col + 1][0].ToString() == "M" && _matrix[_row, _col + 1] != "Move_Crab" && !_matrix[_row, _col + 1].Contains("Toy") && !is_ice_present(_row, _col + 1))
                        {
                            _listofSwapObjects.Add(new SwapObjects(_row, _col, true, "R"));
                            return true;
                        }
                    }
                    break;

            }
            return false;

        }
        /// <summary>
        /// Applies the same four neighbour tests as CrabMovement, in the order down, up, left,
        /// right, and returns on the first that passes.
        /// </summary>
        private bool isMovement_Available(int _row, int _col)
        {
            if (_row + 1 < rows)
            {
                if (_matrix[_row + 1, _col][0].ToString() == "M" && _matrix[_row + 1, _col] != "Move_Crab" && !_matrix[_row + 1, _col].Contains("Toy") && !is_ice_present(_row + 1, _col))
                {
                    return true;
                }
            }
            if (_row - 1 >= 0)
            {
                if (_matrix[_row - 1, _col][0].ToString() == "M" && _matrix[_row - 1, _col] != "Move_Crab" && !_matrix[_row - 1, _col].Contains("Toy") && !is_ice_present(_row - 1, _col))
                {
                    return true;
                }
            }
            if (_col - 1 >= 0)
            {
                if (_matrix[_row, _col - 1][0].ToString() == "M" && _matrix[_row, _col - 1] != "Move_Crab" && !_matrix[_row, _col - 1].Contains("Toy") && !is_ice_present(_row, _col - 1))
                {
                    return true;
                }
            }
            if (_col + 1 < cols)
            {
                if (_matrix[_row, _col + 1][0].ToString() == "M" && _matrix[_row, _col + 1] != "Move_Crab" && !_matrix[_row, _col + 1].Contains("Toy") && !is_ice_present(_row, _col + 1))
                {
                    return true;
                }
            }


            return false;
        }
        /// <summary>
        /// Matches only the most recently added ice point, and only while isCreateIce is set. X is
        /// the row and Y the column, as everywhere in this code. Older ice cells are never reported
        /// here.
        /// </summary>
        private bool is_ice_present(int row, int col)
        {
            if (isCreateIce && row == _listOfIce[_listOfIce.Count - 1].X
                    && col == _listOfIce[_listOfIce.Count - 1].Y) 
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Ice only spreads from existing ice: nothing happens when the list is empty or
        /// isIceDeleted is set. checkForAvailability must succeed first, because CreateRandomIce
        /// keeps retrying until a placement works.
        /// </summary>
        private void CreateIce()
        {
            if (!isIceDeleted)
            {
                if (_listOfIce.Count > 0)
                    {
                        if(checkForAvailability())
                            CreateRandomIce();
                    }
                    
            }
           
            
            
        }
        /// <summary>
        /// True if some ice cell whose string's seventh character is not "C" has a neighbour that
        /// is "Blank" or passes CheckMoveBlock. It uses the same tests CreateRandomIce will apply.
        /// </summary>
        private bool checkForAvailability()
        {
            for (int i = 0;  i < _listOfIce.Count; i++)
            {
                if (_matrix[_listOfIce[i].X, _listOfIce[i].Y][6].ToString() != "C")
                {
                    if (CheckAdjacentIce(_listOfIce[i].X, _listOfIce[i].Y))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Checks neighbours down, up, right, left without changing anything, in the same order
        /// CreateAdjacentIce places ice.
        /// </summary>
        private bool CheckAdjacentIce(int row, int col)
        {
            if (row + 1 < rows)
            {
                if (CheckIceCreation(row + 1, col))
                {
                    return true;
                }
            }
            if (row - 1 >= 0)
            {
                if (CheckIceCreation(row - 1, col))
                {
                    return true;
                }
            }
            if (col + 1 < cols)
            {
                if (CheckIceCreation(row, col + 1))
                {
                    return true;
                }
            }
            if (col - 1 >= 0)
            {
                if (CheckIceCreation(row, col - 1))
                {
                    return true;
                }
            }
            return false;
        }
        private bool CheckIceCreation(int rowIndex, int colIndex)
        {
            if (_matrix[rowIndex, colIndex] == "Blank" || CheckMoveBlock(rowIndex, colIndex))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Picks a random ice index and tries to spread from it; on failure it recurses with a new
        /// random pick. For example, with three ice cells where only index 2 qualifies, calls
        /// repeat until Next returns 2. This ends only because checkForAvailability has already
        /// confirmed a qualifying cell.
        /// </summary>
        private void CreateRandomIce()
        {
            int _ice_index = ran.Next(0, _listOfIce.Count);
            if (_matrix[_listOfIce[_ice_index].X, _listOfIce[_ice_index].Y][6].ToString() != "C")
            {
                if (CreateAdjacentIce(_listOfIce[_ice_index].X, _listOfIce[_ice_index].Y))
                {
                    return;
                }

            }
            CreateRandomIce();
        }
        /// <summary>
        /// Ice is placed on the first qualifying neighbour in the order down, up, right, left, so
        /// at most one ice is added per call. _ice_create is reset only on success.
        /// </summary>
        private bool CreateAdjacentIce(int row, int col)
        {
            if (row + 1 < rows)
            {
                if (IceCreation(row + 1, col))
                {
                    _ice_create.Reset();
                    return true;
                }
            }
            if (row - 1 >= 0)
            {
                if (IceCreation(row - 1, col))
                {
                    _ice_create.Reset();
                    return true;
                }
            }
            if (col + 1 < cols)
            {
                if (IceCreation(row, col + 1))
                {
                    _ice_create.Reset();
                    return true;
                }
            }
            if (col - 1 >= 0)
            {
                if (IceCreation(row, col - 1))
                {
                    _ice_create.Reset();
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Appends the point to _listOfIce, making it the last entry that is_ice_present and the
        /// crystal skip read, and sets index_to_update. The cell string in _matrix is not changed
        /// here.
        /// </summary>
        private bool IceCreation(int rowIndex, int colIndex)
        {
            if (_matrix[rowIndex, colIndex] == "Blank" || CheckMoveBlock(rowIndex, colIndex))
            {
                _listOfIce.Add(new Microsoft.Xna.Framework.Point(rowIndex, colIndex));
                index_to_update = "Fixed_Ice";
                return true;
            }
            return false;
        }

        /// <summary>
        /// Forwards to screenManager unchanged; the second overload also passes an easing equation.
        /// </summary>
        public void UpdateTween(TweenAccesors.TweenObject _tweenObject, int _accessor, float duration, Vector2 _targetPosition)
        {
            screenManager.UpdateTween(_tweenObject, _accessor, duration, _targetPosition);
        }
        public void UpdateTween(TweenAccesors.TweenTexture2D _tweenObject, int _accessor, float duration, Vector2 _targetPosition, TweenEquation _equation)
        {
            screenManager.UpdateTween(_tweenObject, _accessor, duration, _targetPosition, _equation);
        }
        /// <summary>
        /// Acts only after Rearrange_finish has set isRearrangementDone. First, UFOs age: a cell
        /// flagged in _ufo_matrix loses its flag, while an unflagged "Move_Ufo_Two" becomes
        /// "Move_Ufo_One". Then at most one of the branches below runs.
        /// </summary>
        private void ReArrangementDone()
        {
                if (isRearrangementDone)
            {
                for (int i =0; i<rows; i++)
                {
                    for(int j=0; j<cols; j++)
                    {
                        if(_ufo_matrix[i, j])
                        {
                            _ufo_matrix[i, j] = false;
                        }
                        else if (_matrix[i,j] == "Move_Ufo_Two")
                        {
                            _matrix[i, j] = "Move_Ufo_One";
                        }
                    }
                }
              
                // Moves ran out with targets left, outside the bonus phase. A player not yet
                // rewarded is offered the buy screen when holding 50 or more coins, or otherwise a
                // video ad if one is available. Clearing isRearrangementDone before switching
                // screens stops the offer from reopening on every call. When no offer can be made,
                // canGoFurther lets GameStatus end the level.
                if (!movesBonus && moves == 0 && !AllResources_collected())
                {
                    if (!is_user_rewarded)
                    {
                        if (MainPage.TotalCoins >= 50)
                        {
                            isRearrangementDone = false;
                            screenManager.setCurrentScreen(BuyScreen.Instance, true, false);
                        }
                        else if (screenManager.Is_Any_Video_Ad_Available())
                        {
                            retry_count = 0;
                            isRearrangementDone = false;                           
                            screenManager.setCurrentScreen(RewardVideoPopUp.Instance, true, false);
                        }
                        else
                        {
                            canGoFurther = true;
                        }
                    }
                    else
                    {
                        canGoFurther = true;
                    }

                }
                else if (!canFinalTry && movesBonus)
                {
                    canFinalTry = true;
                    canDetectTouch = false;
                }
                else if (canFinalTry && !canGoFurther && _listOfJumping.Count == 0)
                {
                    canGoFurther = true;
                    FinalTryAnimation(false);
                    isRearrangementDone = false;
                }
                else if (_listOfJumping.Count == 0)
                {
                    isRearrangementDone = false;
                    if (AllResources_collected() && moves == 0)
                    {
                        if (!movesBonus)
                        {
                            AudioManager.ChangeVolume(0);
                            Shared.AudioManager.PlaySound("win");
                            show_you_win_text = true;
                            update_matrix = false;
                            power_selected = -1;
                            _bonus_time.Initialize(true, true);
                        }     
                        else
                        {
                            canGoFurther = true;
                        }
                    }
                }
                // Checked independently of the branches above. Meeting every target with moves
                // left starts the bonus phase once, since movesBonus and showMovesBonusText then
                // block a second entry.
                if (AllResources_collected() && moves > 0 && !showMovesBonusText && !canTypeChange && !movesBonus)
                {
                    AudioManager.ChangeVolume(0);
                    Shared.AudioManager.PlaySound("win");
                    Shared.AudioManager.PlaySound("bonus_music", true);
                    movesBonus = true;
                    showMovesBonusText = true;
                    isRearrangementDone = false;
                    update_matrix = false;
                    power_selected = -1;
                    _bonus_time.Initialize(true, true);


                    // Keeps only the entries Move_Block1 to Move_Block6 and Move_Block_Crystal1 to
                    // Move_Block_Crystal6 in _random_indexes. The index is stepped back after each
                    // removal so no entry is skipped.
                    for (int i = 0; i < _random_indexes.Count; i++)
                        if (_random_indexes[i] != "Move_Block1"
                            && _random_indexes[i] != "Move_Block2" && _random_indexes[i] != "Move_Block3" &&
                            _random_indexes[i] != "Move_Block4" && _random_indexes[i] != "Move_Block5" &&
                            _random_indexes[i] != "Move_Block6"
                            && _random_indexes[i] != "Move_Block_Crystal1" && _random_indexes[i] != "Move_Block_Crystal2"
                            && _random_indexes[i] != "Move_Block_Crystal3" && _random_indexes[i] != "Move_Block_Crystal4" &&
                            _random_indexes[i] != "Move_Block_Crystal5" && _random_indexes[i] != "Move_Block_Crystal6")
                        {
                            _random_indexes.RemoveAt(i);
                            i--;
                        }
                    for (int i = 0; i < GamePlay.rows; i++)
                        for (int j = 0; j < GamePlay.cols; j++)
                            _block_type_matrix[i, j] = "";
                }
            }
        }
        /// <summary>
        /// A toy on a treasure-border point whose string starts with "M" is collected: it is
        /// counted, a sound plays, it is deleted from the board, and canSetMoveindexMatrix is set,
        /// which pauses the rest of MatrixUpdate. A "Move_Toy_Two" also raises its board maximum,
        /// but only if that key already exists.
        /// </summary>
        private void TreasureTouchBorder()
        {
            for (int i = 0; i < treasureBorder.Count; i++)
            {
                
                if (_matrix[treasureBorder[i].X, treasureBorder[i].Y].Contains("Toy"))
                {
                    if ( _matrix[treasureBorder[i].X, treasureBorder[i].Y][0].ToString() == "M")
                    {
                        pet_rescued_count++;
                        pet.PlaySound();
                        delayCollect = 0;                                                
                        if(_matrix[treasureBorder[i].X, treasureBorder[i].Y] == "Move_Toy_Two")
                        {
                            if (Instance._max_element_in_board.ContainsKey("Move_Toy_Two"))
                            {
                                Instance._max_element_in_board["Move_Toy_Two"]++;
                            }                               
                        }
                            
                        DeleteBlockFromList(treasureBorder[i].X, treasureBorder[i].Y, -1, false, false);
                        canSetMoveindexMatrix = true;
                        counter_for_generate_toys = 0;
                    }
                }
            }
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < cols; j++)
                {
                    
                    // A teddy box with a teddy directly above it queues a Teddy_Animation, and
                    // both cells are blanked. A non-empty teddy_animations list also gates
                    // MatrixUpdate.
                    if (_matrix[i, j] == "Move_Teddy_Box")
                    {
                        if (i - 1 >= 0)
                        {
                            if (_matrix[i - 1, j] == "Move_Teddy")
                            {
                                teddy_animations.Add(new Teddy_Animation(i - 1, j));
                                _matrix[i, j] = "Blank";
                                _matrix[i - 1, j] = "Blank";
                            }
                        }
                    }
                }
               
            }
           
        }
        /// <summary>
        /// Runs only when moves are zero, canGoFurther is set and every collect, create, score,
        /// jump, animation and particle list is empty. Met targets lead to the win summary;
        /// otherwise the loss summary is shown. isGameSummaryPage makes sure the loss summary is
        /// opened once.
        /// </summary>
        private void GameStatus()
        {
            if (moves == 0 && canGoFurther && _listOfCollect.Count == 0 && _listOfSpecialCreate.Count == 0 && listOfMovingScore.Count == 0
                          && _listOfJumping.Count == 0 && _xml_animations.Count == 0 && _listOfCollect.Count == 0
                          && _supernova_particle_effects.Count == 0)
            {
                if (AllResources_collected())
                {
                    canDetectTouch = false;
                    starCount = 0;
                    // Counts the star slots whose value equals 31. When none match, the first star
                    // is forced, its particle effect is added, the bar length is set to reach it,
                    // and the level earns one star.
                    for (int i = 0; i < starImage.Length; i++)
                    {
                        if (starImage[i] == 31)
                        {
                            starCount++;
                        }
                    }
                    if (starCount == 0)
                    {
                        starImage[0] = 31;
                        _supernova_particle_effects.Add(new SuperNova_Particle_Effect("game_star", new Vector2(_star_xy[0].X, _star_xy[0].Y)));

                        bar_length = _star_xy[0].X - bar_start_x + 2;
                        starCount = 1;
                        levelStar = 1;
                    }
                    else
                    {
                        levelStar = starCount;
                    }
                    // Only stars above the stored best earn coins. For example, a stored 1 and a
                    // levelStar of 3 give 2 coins. A stored 3 and a levelStar of 2 give 0 coins.
                    if (MainPage.Instance.adventure_starList_[levelNumber - 1] < levelStar)
                    {
                        MainPage.TotalCoins = MainPage.TotalCoins + (levelStar - MainPage.Instance.adventure_starList_[levelNumber - 1]);
                        GameSummary.coin_given = (levelStar - MainPage.Instance.adventure_starList_[levelNumber - 1]);
                    }
                    else
                    {
                        GameSummary.coin_given = 0;
                    }
                    MainPage.storeCoinForLevel();
                    // The next level is unlocked only when the finished level is the highest one
                    // unlocked.
                    if (levelNumber == MainPage.LevelNumber)
                    {
                        MainPage.LevelNumber++;
                    }
                    MainPage.storeLevelAndTotalScore(1, MainPage.TotalCoins);

                    isGameSummaryPage = true;
                    GameSummary.isLevelComplete = true;
                    screenManager.setCurrentScreen(GameSummary.Instance, true, false);
                }
                else
                {
                    if (!isGameSummaryPage)
                    {
                        AudioManager.ChangeVolume(0);
                        isGameSummaryPage = true;
                        canDetectTouch = false;
                        GameSummary.isLevelComplete = false;
                        screenManager.setCurrentScreen(GameSummary.Instance, true, false);
                    }
                }
            }
        }

    }
}
