/*
 * Advances one frame of a tile-matching board screen and handles its taps. Update first ticks the
 * always-running animations and reads touch input. It then either runs the goal-screen intro tween
 * or, once that has finished, steps every active effect list, drops finished entries and writes
 * settled results back into _matrix. TouchDetection maps a tap either to a board cell or to a
 * power button. A tapped special block goes to UpdateBlastCode, which gathers adjacent specials
 * and either queues a combined effect or fires a single blast; a tapped power button sets
 * power_selected so the next board tap runs Power_Action. Flags such as canDetectTouch,
 * isCreateIce, isCrystalChange, noMoreMatch and isRearrangementDone are shared across these
 * methods and decide which steps may run.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;
using Shared;
using Toy_Blast.Code_Files;
using TweenEngine;

namespace Toy_Blast
{
    internal sealed partial class GamePlay : GameScreen
    {
        /// <summary>
        /// Runs once per frame. TouchDetection runs before the goal-screen branch, so a tap that
        /// sets delayForGoal to 80 starts the goal tween in the same frame rather than the next
        /// one.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            // ElapsedGameTime.Milliseconds is only the milliseconds component of the TimeSpan, so
            // it equals the frame time only while a frame lasts under one second.
            panda_game.Update(gameTime.ElapsedGameTime.Milliseconds);

            // The frame's GameTime is cached in _gametime, and the rope burn update below reads it
            // from there.
            _gametime = gameTime;
            _butter_fly.Update();
            _ice_shine.Update();
            for (int i = 0; i < _star_anim.Count; i++)
            {
                _star_anim[i].Update();
            }
            // The rope burn only advances while isBomb_available is set; otherwise it stays frozen
            // where it stopped.
            if (isBomb_available)
            {
                _rope_burn.ContinuousUpdate(_gametime);
            }

            // While isCreateIce is set, the ice creation animation runs each frame, and
            // IceCreationComplete is called on every frame its Update returns true. The same flag
            // also blocks board taps in TouchDetection and holds back Rearrange_finish in the swap
            // and crystal paths.
            if (isCreateIce)
            {
                if (_ice_create.Update())
                {
                    Instance.IceCreationComplete();
                }
            }



            TouchDetection();
            // The goal screen has two phases, told apart by canMove. While canMove is false the
            // tween object waits at X == 0 for 80 frames; once canMove is true, the code waits for
            // X to reach 600. Both checks use exact equality, so they depend on the tween leaving
            // X at exactly 0 or 600.
            if (isGoalScreen)
            {
                if (canMove)
                {
                    if (_tweenObject.Location.X == 600)
                    {
                        // When help is pending, the goal screen hands straight over to the help
                        // overlay by turning on _DrawHelp and refreshing the help variables. In
                        // this path canMove and canDetectTouch are not changed.
                        if (isDrawHelp)
                        {
                            screenManager.tweenManager.killTarget(_tweenObject);
                            _DrawHelp = true;
                            isGoalScreen = false;
                            UpdateHelpVariables();
                        }
                        else
                        {

                            // Without help, finishing the goal screen re-enables board taps and
                            // kills the tween so it no longer writes to _tweenObject.
                            isGoalScreen = false;
                            canMove = false;
                            canDetectTouch = true;
                            screenManager.tweenManager.killTarget(_tweenObject);
                        }
                    }
                }
                else
                {
                    if (_tweenObject.Location.X == 0)
                    {
                        // delayForGoal counts frames. Starting from 0 it takes 80 frames to reach
                        // 80, and only then does the tween start. A tap during this wait sets
                        // delayForGoal to 80 directly, which skips the rest of the wait.
                        if (delayForGoal < 80)
                            delayForGoal++;
                        else
                        {
                            // canMove is set before the tween starts, so from the next frame the
                            // code checks for arrival at 600 instead of re-entering this wait.
                            canMove = true;
                            // This starts two tweens in parallel on the same object: X goes
                            // to 600 with elastic easing over one second, and Y goes to 0.1
                            // linearly.
                            Timeline.createParallel().beginParallel().push(Tween.to(_tweenObject, (int)TweenObjectValues.POSITION_X, 1f).ease(TweenEquations.easeInOutElastic).target(600))
                                .push(Tween.to(_tweenObject, (int)TweenObjectValues.POSITION_Y, 1f).ease(TweenEquations.easeNone).target(0.1f)).end().start(screenManager.tweenManager);
                        }
                    }
                }
            }
            else
            {
                // virtualMoves only ever steps down here, one per frame, until it equals moves.
                // Example: when moves drops from 20 to 17, virtualMoves reaches 17 three frames
                // later.
                if (virtualMoves > moves)
                    virtualMoves--;

                // index cycles through 24 values, 0 to 23. After 23 it wraps back to 0.
                if (index < 23)
                    index = index + 1;
                else
                    index = 0;

                // delay counts 0, 1, 2, so the bomb pulse below advances once every third frame.
                // On the frame where delay is 2, it resets to 0 and the pulse takes one step.
                if (delay < 2)
                    delay++;
                else
                {
                    delay = 0;

                    // scale_bomb_effect bounces between 1 and 1.2 in steps of 0.08, clamping at
                    // each end. Growing from 1 gives 1.08 and 1.16; the next step would give 1.24,
                    // so it clamps to 1.2 and flips. Shrinking then gives 1.12 and 1.04, and 0.96
                    // would fall below 1, so it clamps to 1 and flips again. A full cycle is 6
                    // steps, or 18 frames.
                    if (canGrow)
                    {
                        if (scale_bomb_effect + 0.08f < 1.2f)
                            scale_bomb_effect = scale_bomb_effect + 0.08f;
                        else
                        {
                            scale_bomb_effect = 1.2f;
                            canGrow = false;
                        }
                    }
                    else
                    {
                        if (scale_bomb_effect - 0.08f > 1)
                            scale_bomb_effect = scale_bomb_effect - 0.08f;
                        else
                        {
                            scale_bomb_effect = 1;
                            canGrow = true;
                        }
                    }
                }



                // While noMoreMatch is set, reshuffled pieces are moving. A piece counts as
                // settled when its image's getPosition() equals its getScale() value. Its pixel
                // position is then turned back into a cell. Example: with 45-pixel cells, a
                // position of (leftGap + 90, upperGap + 135) gives row 3, col 2. The piece's name
                // and bomb_count are written into that cell.
                if (noMoreMatch)
                {
                    for (int i = 0; i < _list_of_swap_elements.Count; i++)
                    {

                        if (_list_of_swap_elements[i]._image.getPosition() == _list_of_swap_elements[i]._image.getScale())
                        {
                            int _row = (int)((_list_of_swap_elements[i]._image.getPosition().Y - upperGap) / imageHeight);
                            int _col = (int)((_list_of_swap_elements[i]._image.getPosition().X - leftGap) / imageWidth);
                            _matrix[_row, _col] = _list_of_swap_elements[i]._image._imageName;
                            _bombMovesMatrix[_row, _col] = _list_of_swap_elements[i].bomb_count;
                            // After RemoveAt, i is decremented so the element that shifts into
                            // slot i is checked on the next pass rather than skipped.
                            _list_of_swap_elements.RemoveAt(i);
                            i--;
                        }
                    }
                    // This check sits outside the loop, so it also passes on a frame when the list
                    // is already empty. Board input then resumes and is_Match_Available runs
                    // against the rebuilt _matrix.
                    if (_list_of_swap_elements.Count == 0)
                    {

                        noMoreMatch = false;
                        canDetectTouch = true;
                        is_Match_Available();
                    }
                }

                // Projectile stones are only stepped here; this loop never removes any of them.
                for (int i = 0; i < listOfProjectileStone.Count; i++)
                {
                    listOfProjectileStone[i].Update();
                }


                // A swap object whose Update returns true is finished and is removed. The
                // emptiness check runs inside the loop, so Rearrange_finish fires only on the
                // frame the last object is removed, and only when neither ice creation nor a
                // crystal change is running. If the list is already empty, the loop body never
                // runs.
                for (int i = 0; i < _listofSwapObjects.Count; i++)
                {
                    if (_listofSwapObjects[i].Update())
                    {

                        _listofSwapObjects.RemoveAt(i);
                        i--;
                    }
                    if (_listofSwapObjects.Count == 0 && !isCreateIce && !isCrystalChange)
                    {
                        Rearrange_finish();
                        break;
                    }
                }
                // A rotor whose Update returns true is removed. Each removal sets
                // canSetMoveindexMatrix.
                for (int i = 0; i < _listOfRotor.Count; i++)
                {
                    if (_listOfRotor[i].Update(screenManager.tweenManager))
                    {
                        _listOfRotor.RemoveAt(i);
                        i--;
                        canSetMoveindexMatrix = true;
                    }
                }
                // A stack is removed after the Update that sets its can_remove. Each removal sets
                // canSetMoveindexMatrix, the same as for rotors.
                for (int i = 0; i < _listOfStack.Count; i++)
                {
                    _listOfStack[i].Update();
                    if (_listOfStack[i].can_remove)
                    {
                        _listOfStack.RemoveAt(i);
                        i--;
                        canSetMoveindexMatrix = true;
                    }
                }

                for (int i = 0; i < listOfMovingScore.Count; i++)
                {
                    listOfMovingScore[i].Update();
                }

                // These Update(i) calls pass each entry its current list index. The loops never
                // adjust i themselves.
                for (int i = 0; i < _list_of_tick.Count; i++)
                {
                    _list_of_tick[i].Update(i);
                }

                for (int i = 0; i < _listOfSpineAnimations.Count; i++)
                {
                    _listOfSpineAnimations[i].UpdateForList(gameTime);
                }

                for (int i = 0; i < _list_Of_Merge_Power.Count; i++)
                {
                    _list_Of_Merge_Power[i].Update(i);
                }

                for (int i = 0; i < _list_of_fixed_items.Count; i++)
                {
                    _list_of_fixed_items[i].Update(i);
                }
                for (int i = 0; i < teddy_animations.Count; i++)
                {
                    teddy_animations[i].Update(i);
                }

                // The list was non-empty before Update(i), so Count == 0 afterwards means that
                // call removed the last new block. Only on that frame are the NewBlock._gap
                // counters zeroed, ReArrangeMatrix run and isUpdateTween cleared.
                for (int i = 0; i < _list_of_new_created_blocks.Count; i++)
                {
                    _list_of_new_created_blocks[i].Update(i);

                    if (_list_of_new_created_blocks.Count == 0)
                    {

                        for (int j = 0; j < NewBlock._gap.Length; j++)
                        {
                            NewBlock._gap[j] = 0;
                        }
                        ReArrangeMatrix(gameTime);
                        isUpdateTween = false;
                    }
                }


                // When a shot item's completion is finished, its position tween is killed and its
                // target cell in _Bubble_matrix is marked true. The item is then removed, and i is
                // stepped back so the next item is not skipped.
                for (int i = 0; i < items_to_shoot.Count; i++)
                {
                    if (items_to_shoot[i].complete.is_finished)
                    {
                        screenManager.tweenManager.killTarget(items_to_shoot[i]._position);
                        _Bubble_matrix[items_to_shoot[i].row, items_to_shoot[i].col] = true;
                        items_to_shoot.RemoveAt(i);
                        i--;
                    }
                }

                for (int i = 0; i < _listOfSpecialCreate.Count; i++)
                {
                    _listOfSpecialCreate[i].Update(i);
                }

                // As with the new blocks, Count == 0 right after Update(i) means that call removed
                // the last colour blast. Only then is canSetMoveindexMatrix set.
                for (int i = 0; i < _list_of_color_blast.Count; i++)
                {
                    _list_of_color_blast[i].Update(i);
                    if (_list_of_color_blast.Count == 0)
                    {

                        canSetMoveindexMatrix = true;
                    }
                }

                for (int i = 0; i < _listOfCollect.Count; i++)
                {
                    _listOfCollect[i].Update(i);
                }
                for (int i = 0; i < _list_of_target.Count; i++)
                {
                    _list_of_target[i].Update();
                }
                for (int i = 0; i < _xml_animations.Count; i++)
                {
                    _xml_animations[i].Update(i);
                }
                for (int i = 0; i < _xml_animations_to_complete.Count; i++)
                {
                    _xml_animations_to_complete[i].UpdateForComplete(i);
                }

                for (int i = 0; i < _supernova_particle_effects.Count; i++)
                {
                    _supernova_particle_effects[i].Update(gameTime, i);
                }
                // Matched blocks are stepped only while is_all_blast is set, which
                // All_Blast_Action turns on. When an Update empties the list, the flag is cleared
                // and canSetMoveindexMatrix is set.
                if (is_all_blast)
                {
                    for (int i = 0; i < _listOfMatchedBlock.Count; i++)
                    {
                        _listOfMatchedBlock[i].Update(i);
                        if (_listOfMatchedBlock.Count == 0)
                        {
                            is_all_blast = false;
                            canSetMoveindexMatrix = true;
                        }
                    }
                }

                // MovementOfGems runs after all the effect lists above have been updated this
                // frame. rotation then grows by 0.01 per frame without any bound.
                MovementOfGems(gameTime);
                rotation += 0.01f;
            }
            // The jumping objects run outside the goal-screen branch, so they also advance while
            // the goal screen is showing. When an Update removes the last one, isRearrangementDone
            // is set to true in both branches. If canFinalTry is set, canGoFurther is also
            // cleared.
            for (int i = 0; i < _listOfJumping.Count; i++)
            {
                _listOfJumping[i].Update();
                if (_listOfJumping.Count == 0)
                {
                    if (canFinalTry)
                    {
                        isRearrangementDone = true;
                        canGoFurther = false;

                    }
                    else
                        isRearrangementDone = true;
                }
            }
            // A crystal change ends when _tweenObject.Location.X is exactly 1. At that point the
            // tweens on both objects are killed. Every non-empty entry of _crystal_animation is
            // copied into _matrix, and every entry is then reset to "".
            if (isCrystalChange)
            {
                if (_tweenObject.Location.X == 1)
                {
                    screenManager.tweenManager.killTarget(_crystal_star);
                    screenManager.tweenManager.killTarget(_tweenObject);
                    isCrystalChange = false;


                    for (int i = 0; i < rows; i++)
                    {
                        for (int j = 0; j < cols; j++)
                        {
                            if (_crystal_animation[i, j] != "")
                            {
                                _matrix[i, j] = _crystal_animation[i, j];
                            }
                            _crystal_animation[i, j] = "";

                        }
                    }
                    // The swap loop skips Rearrange_finish while isCrystalChange is set, and this
                    // check requires the swap list to be empty. Together they make
                    // Rearrange_finish follow whichever finishes later, the swap animations or the
                    // crystal change. Here it also waits for ice creation to be off and for
                    // _listOfMatrixUpdation to be empty.
                    if (!isCreateIce && _listOfMatrixUpdation.Count == 0 && _listofSwapObjects.Count == 0)
                    {
                        Rearrange_finish();
                    }
                }
            }
            // ReArrangementDone and GameStatus run every frame, including frames where the goal
            // screen is showing.
            ReArrangementDone();
            GameStatus();
            for (int _i = 0; _i < line_Bullets.Count; _i++)
            {
                line_Bullets[_i].Shooting(gameTime);
            }

            // The bonus timer advances only while the moves bonus text or the win text is being
            // shown.
            if (showMovesBonusText || show_you_win_text)
            {
                _bonus_time.Update(gameTime);
            }

            // The hand animation runs only while the help overlay is active. It uses the same
            // milliseconds component as panda_game above.
            if (isDrawHelp)
            {
                _hand_spine.Update(gameTime.ElapsedGameTime.Milliseconds);
            }
            base.Update(gameTime);
        }

        /// <summary>
        /// Sets the screen's layout. The board gaps must be assigned before _boardRectangle and the
        /// child reconfiguration at the end, because both come after them.
        /// </summary>
        public override void UpdateConfiguration()
        {
            bar_total_width = _assets[24].Width;
            // Evaluates to 309.
            bar_start_x = 184 + 30 + 95;

            // board configuration
            imageWidth = 45;
            imageHeight = 45;
            // Centres the board horizontally in a 480-pixel width and vertically with a 15-pixel
            // shift. Example: with cols 8 and rows 8, leftGap is (480 − 360) / 2 = 60. With a
            // Device_Height of 800, upperGap is (800 − 360) / 2 + 15 = 235.
            leftGap = (480 - cols * imageWidth) / 2;
            upperGap = (Device_Height - imageHeight * rows) / 2 + 15;
            scale_for_orientation = 0.9f;
            JumpingMatrixObjects.shoot_position = Vector2(425, 90);


            moves_bonus_position = Vector2(Device_Width / 2, Device_Height / 2);



            #region  target config

            // Target icons are centred using 46 pixels per icon, plus 20, and placed 55 pixels
            // apart at y 90. Example: with Device_Width 480 and three targets, the start is (480 −
            // 138) / 2 + 20 = 191, giving x values 191, 246 and 301. Only indices 0 to 3 are
            // positioned; any later target keeps its old position.
            float startingPointForTarget = (Device_Width - ((_list_of_target.Count) * 46)) / 2 + 20;
            for (int i = 0; i < _list_of_target.Count; i++)
            {
                if (i == 0)
                    _list_of_target[i].position = Vector2(startingPointForTarget, 90);
                else if (i == 1)
                    _list_of_target[i].position = Vector2(startingPointForTarget + 55, 90);
                else if (i == 2)
                    _list_of_target[i].position = Vector2(startingPointForTarget + 110, 90);
                else if (i == 3)
                    _list_of_target[i].position = Vector2(startingPointForTarget + 165, 90);


            }
            #endregion
            #region add moves initialize
            isTopAdAvailable = false;
            isBottomAdAvailable = true;
            isServerAdAvailable = false;
            #endregion
            #region power description set for global usage
            // The index of each description matches the power_selected value handled by
            // Power_Action: 0 uses CheckForUseHammer, 1 blasts a row, 2 blasts a column, 3 blasts
            // a colour and 4 changes a cube's colour. Entry 4 is reset to this same text after a
            // colour change in TouchDetection.
            _power_description[0] = "Tap any item to remove it!";
            _power_description[1] = "Tap any item to remove all#items in that row!";
            _power_description[2] = "Tap any item to remove all#items in that column!";
            _power_description[3] = "Tap any cube to remove all#the same colored cubes!";
            _power_description[4] = "Tap any cube to change#it's color!";
            #endregion
            // global object
            if (!isCreateIce)
                _ice_create = new Xml_Animation(0, 0, "ice_create", true, false);

            #region power star initialization
            _star_xy[0] = new Point(370, 171);
            _star_xy[1] = new Point(405, 171);
            _star_xy[2] = new Point(440, 171);
            #endregion
            // _intersect_xy holds the same x values as _star_xy, spaced 35 pixels apart.
            _intersect_xy[0] = 370;
            _intersect_xy[1] = 405;
            _intersect_xy[2] = 440;
            SetPets();
            // _boardRectangle covers the whole grid. TouchDetection uses it to tell a board tap
            // from a menu tap, so it is built only after leftGap, upperGap and the cell size are
            // set.
            _boardRectangle = Rectangle(leftGap, upperGap, imageWidth * cols, imageHeight * rows);
            // The bowling items, fixed items and stacks are reconfigured after the board geometry
            // above has been assigned.
            for (int i = 0; i < _listOfBowling.Count; i++)
            {
                _listOfBowling[i].UpdateConfiguration();
            }
            for (int i = 0; i < _list_of_fixed_items.Count; i++)
            {
                _list_of_fixed_items[i].UpdateConfiguration();
            }
            for (int i = 0; i < _listOfStack.Count; i++)
            {
                _listOfStack[i].UpdateConfiguration();
            }

            base.UpdateConfiguration();
        }
        public void SetPets()
        {
        }


        /// <summary>
        /// Reads queued gestures until none remain and acts only on taps. Each early return stops
        /// reading for this frame, and any unread gestures stay queued in TouchPanel for the next
        /// call.
        /// </summary>
        private void TouchDetection()
        {
            while (TouchPanel.IsGestureAvailable)
            {
                gesture = TouchPanel.ReadGesture();
                if (gesture.GestureType == GestureType.Tap)
                {
                    // A tap that screenManager reports as landing on an ad ends all touch handling
                    // for this frame.
                    if (screenManager.isClickOnAd())
                        return;
                    // During the goal wait, a tap sets delayForGoal to 80 so the goal tween starts
                    // in this same frame's Update. Once canMove is set, taps pass on to the checks
                    // below.
                    if (isGoalScreen)
                    {
                        if (!canMove)
                        {
                            delayForGoal = 80;
                            return;
                        }
                    }
                    if (isDrawHelp)
                    {
                        // The close button's hit box sits at the right edge of the scaled help
                        // box, drawn 70 pixels below yHelp, centred vertically on its bottom edge.
                        int _helpBoxWidth = (int)(SpriteArray[5].Width * help_box_scale);
                        int _helpBoxHeight = (int)(SpriteArray[5].Height * help_box_scale);
                        if (screenManager.checkPoints(Vector2(xHelp + _helpBoxWidth - _assets[25].Width, yHelp + 70 + _helpBoxHeight - _assets[25].Height / 2), _assets[25].Width, _assets[25].Height))
                        {
                            // Closing help clears both help flags and continue_screen, re-enables
                            // board taps and drops any selected power and help target before
                            // returning.
                            _DrawHelp = false;
                            isDrawHelp = false;
                            continue_screen = false;
                            canDetectTouch = true;
                            power_selected = -1;
                            help_block_value = -1;
                            help_block_value_string = "";
                            return;

                        }
                    }
                    // While continue_screen is set, no tap reaches the board or the power menu.
                    if (continue_screen)
                        return;
                    // Board taps go through this branch only when no power is selected, no crystal
                    // change or ice creation is running, input is enabled and the point is inside
                    // _boardRectangle. Every other tap, including a board tap while a power is
                    // selected, goes to the else branch, which is how Power_Action receives its
                    // cell.
                    if (power_selected == -1 && !isCrystalChange && !isCreateIce && canDetectTouch && screenManager.checkPoints(_boardRectangle))
                    {
                        // Finds the tapped cell. Example: with 45-pixel cells, a tap at (leftGap +
                        // 100, upperGap + 50) gives col 2 and row 1. break only leaves the inner
                        // loop, but since cells do not overlap, no later row matches.
                        for (int i = 0; i < rows; i++)
                        {
                            for (int j = 0; j < cols; j++)
                            {
                                if (screenManager.checkPoints(Rectangle(leftGap + j * imageWidth, upperGap + i * imageHeight, imageWidth, imageHeight)))
                                {
                                    previousRow = i;
                                    previousCol = j;
                                    break;
                                }
                            }
                        }
                        // During help, only the tap the tutorial asks for is accepted, and any
                        // other tap returns without acting. Step 7 wants the help block inside
                        // rows 2 to 4 and columns 3 to 5. Steps 35 and 36 want cell (1,3). Step 9
                        // wants any cell whose name contains "Blast". Every other step wants a
                        // cell equal to help_block_value_string. A correct tap turns _DrawHelp off
                        // and then falls through to normal handling.
                        if (_DrawHelp)
                        {
                            if (helpTextNumber == 7)
                            {
                                if (_matrix[previousRow, previousCol] == help_block_value_string && ((previousRow == 4 && previousCol == 3) ||
                                    (previousRow == 4 && previousCol == 4) || (previousRow == 4 && previousCol == 5)
                                    || (previousRow == 3 && previousCol == 3) || (previousRow == 3 && previousCol == 4) || (previousRow == 3 && previousCol == 5)
                                    || (previousRow == 2 && previousCol == 3) || (previousRow == 2 && previousCol == 4) || (previousRow == 2 && previousCol == 5)))
                                {
                                    _DrawHelp = false;
                                }
                                else
                                    return;

                            }
                            else if (helpTextNumber == 35 || helpTextNumber == 36)
                            {
                                if (previousRow == 1 && previousCol == 3)
                                {
                                    _DrawHelp = false;
                                }
                                else
                                    return;
                            }
                            else if (helpTextNumber == 9)
                            {
                                if (_matrix[previousRow, previousCol].Contains("Blast"))
                                {
                                    _DrawHelp = false;
                                }
                                else
                                    return;
                            }
                            else
                            {
                                if (_matrix[previousRow, previousCol] == help_block_value_string)
                                {
                                    _DrawHelp = false;

                                }
                                else
                                    return;
                            }
                        }
                        // If CheckMoveBlock reports the cell as a block, it is matched as "Block".
                        // Otherwise the cell's name decides what happens.
                        if (CheckMoveBlock(previousRow, previousCol))
                        {
                            GemsMatching(previousRow, previousCol, "Block");
                        }
                        else
                        {
                            #region move object
                            // Cells whose name contains "Move_Cat" are matched under their own
                            // full name.
                            if (_matrix[previousRow, previousCol].Contains("Move_Cat"))
                            {
                                GemsMatching(previousRow, previousCol, _matrix[previousRow, previousCol]);
                            }
                            else if (_matrix[previousRow, previousCol].Contains("Blast"))
                            {
                                // Only a "Blast" name whose first character is 'M', such as
                                // "Move_Bomb_Blast", fires a power. Any other first character
                                // plays the wrong-piece sound.
                                switch (_matrix[previousRow, previousCol][0].ToString())
                                {
                                    case ("M"):
                                        AudioManager.PlaySound("power_select");
                                        // Firing a power locks input and spends one move when
                                        // moves is above 0. In that case counter_for_generate_toys
                                        // also rises, but never past max_counter_for_toys.
                                        canDetectTouch = false;
                                        isIceDeleted = false;
                                        if (moves > 0)
                                        {
                                            moves--;
                                            if (counter_for_generate_toys < max_counter_for_toys)
                                                counter_for_generate_toys++;
                                        }
                                        #region 9 power blast
                                        UpdateBlastCode(previousRow, previousCol);
                                        #endregion
                                        break;

                                    default:
                                        AudioManager.PlaySound("wrong_piece");
                                        break;



                                }
                            }
                            else//normal gem
                            {
                                // A plain cell tapped on its own does nothing except play the
                                // wrong-piece sound.
                                AudioManager.PlaySound("wrong_piece");
                            }
                            #endregion
                        }
                    }
                    else
                    {
                        if (canDetectTouch)
                        {
                            // Menu buttons are hit-tested at 60 percent of sprite 18's size. This
                            // first button's box is centred at (473 − 40, 705 − 30), which is
                            // (433, 675). Tapping it sets Activity1.free_coins and posts
                            // ShowRewardedVideo to the Android UI thread with RunOnUiThread.
                            int _power_width = (int)(SpriteArray[18].Width * .6f);
                            int _power_height = (int)(SpriteArray[18].Height * .6f);
                            int _power_x = -40;
                            int _power_y = -30;
                            if (screenManager.checkPoints(Vector2(473 - _power_width / 2 + _power_x, 705 - _power_height / 2 + _power_y), _power_width, _power_height))
                            {
                                Activity1.free_coins = true;
                                ((Android.App.Activity)screenManager._activity).RunOnUiThread(screenManager.ShowRewardedVideo);
                                return;
                                #region powers menu
                            }
                            else
                            {
                                if (power_selected == -1)
                                {
                                    // In landscape, the five power buttons stand in a column at x
                                    // 705, with centre y equal to 88 + i × 77 − 40. In portrait
                                    // they sit in a row at y 675, with centre x equal to 88 + i ×
                                    // 77 − 40. Example: portrait button 2 is centred at (202,
                                    // 675).
                                    if (screenManager.screen_orientation == ScreenManager.Orientation.Landscape)
                                    {
                                        for (int i = 0; i < 5; i++)
                                        {
                                            if (screenManager.checkPoints(Vector2(705 - _power_width / 2, 88 + i * 77 - _power_height / 2 + _power_x), _power_width, _power_height))
                                            {
                                                // During help, only the button whose index equals
                                                // help_block_value is accepted. Accepting it selects
                                                // that power, clears the target and moves on to the
                                                // next help step while max_help_number has not been
                                                // reached.
                                                if (_DrawHelp)
                                                {
                                                    if (i == help_block_value)
                                                    {
                                                        power_selected = i;
                                                        help_block_value = -1;
                                                        if (helpTextNumber < max_help_number)
                                                        {
                                                            helpTextNumber++;
                                                            _DrawHelp = true;
                                                            UpdateHelpAfterRearrange();
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // Outside help, an active power with a positive
                                                    // count is selected. An active power with a count of
                                                    // zero instead opens PowerAddScreen for that power,
                                                    // and inactive powers ignore the tap.
                                                    if (is_power_active[i])
                                                    {
                                                        if (MainPage._power_count[i] > 0)
                                                        {
                                                            power_selected = i;
                                                        }
                                                        else
                                                        {
                                                            PowerAddScreen.Instance._selected_power = i;
                                                            screenManager.setCurrentScreen(PowerAddScreen.Instance, true);
                                                        }
                                                    }

                                                }

                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        for (int i = 0; i < 5; i++)
                                        {
                                            if (screenManager.checkPoints(Vector2(88 + i * 77 - _power_width / 2 + _power_x, 705 - _power_height / 2 + _power_y), _power_width, _power_height))
                                            {
                                                if (_DrawHelp)
                                                {
                                                    if (i == help_block_value)
                                                    {
                                                        AudioManager.PlaySound("power_select");
                                                        power_selected = i;
                                                        help_block_value = -1;
                                                        if (helpTextNumber < max_help_number)
                                                        {
                                                            helpTextNumber++;
                                                            _DrawHelp = true;
                                                            UpdateHelpAfterRearrange();
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    if (is_power_active[i])
                                                    {
                                                        if (MainPage._power_count[i] > 0)
                                                        {
                                                            AudioManager.PlaySound("power_select");
                                                            power_selected = i;
                                                        }
                                                        else
                                                        {
                                                            PowerAddScreen.Instance._selected_power = i;
                                                            screenManager.setCurrentScreen(PowerAddScreen.Instance, true);
                                                        }
                                                    }

                                                }

                                                break;
                                            }
                                        }
                                    }
                                    // Once a power has been looked up, this return runs whether or
                                    // not any button was hit.
                                    return;
                                }
                                else
                                {
                                    // color_cube_change holds the colours offered for the cube.
                                    // Choice i uses the portrait power button box centred at (88 +
                                    // i × 77 − 40, 675), in either orientation.
                                    if (is_cube_color_change)
                                    {
                                        for (int i = 0; i < color_cube_change.Count; i++)
                                        {
                                            if (screenManager.checkPoints(Vector2(88 + i * 77 - _power_width / 2 + _power_x, 705 - _power_height / 2 + _power_y), _power_width, _power_height))
                                            {
                                                string _initial_value = _matrix[color_cube_row, color_cube_col];
                                                // The last character of a cube name is its colour
                                                // digit. Replace strips every occurrence of that
                                                // character, so this rebuild holds only while the
                                                // digit appears nowhere else in the name. Example:
                                                // "Move_Block_3" gives color_digit "3", then becomes
                                                // "Move_Block_" plus the chosen colour.
                                                string color_digit = _initial_value[_initial_value.Length - 1].ToString();
                                                AudioManager.PlaySound("ring");
                                                _matrix[color_cube_row, color_cube_col] = _initial_value.Replace(color_digit, "") + color_cube_change[i];
                                                power_selected = -1;
                                                is_cube_color_change = false;
                                                color_cube_change.Clear();
                                                _power_description[4] = "Tap any cube to change#it's color!";
                                                // The colour-change count is only decremented and
                                                // saved when it is above zero. is_Match_Available
                                                // then rechecks the board with the new colour.
                                                if (MainPage._power_count[4] > 0)
                                                {
                                                    MainPage._power_count[4]--;
                                                    MainPage.UpdateDatabaseInfo(4, MainPage._power_count[4], 2, MainPage.TotalCoins);
                                                }
                                                is_Match_Available();
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Finds the tapped cell for the selected power. During
                                        // help only the taught cell is accepted: (4,4) for powers
                                        // 0, 2 and 4, any column of row 4 for power 1, and (3,4)
                                        // for power 3. Any other cell breaks out without acting.
                                        for (int i = 0; i < rows; i++)
                                        {
                                            for (int j = 0; j < cols; j++)
                                            {
                                                if (screenManager.checkPoints(Rectangle(leftGap + j * imageWidth, upperGap + i * imageHeight, imageWidth, imageHeight)))
                                                {
                                                    if (_DrawHelp)
                                                    {
                                                        if (power_selected == 0 && i == 4 && j == 4)
                                                        {
                                                            _DrawHelp = false;
                                                            Power_Action(i, j);
                                                            break;
                                                        }
                                                        else if (power_selected == 1 && i == 4)
                                                        {
                                                            _DrawHelp = false;
                                                            Power_Action(i, j);
                                                            break;
                                                        }
                                                        else if (power_selected == 2 && i == 4 && j == 4)
                                                        {
                                                            _DrawHelp = false;
                                                            Power_Action(i, j);
                                                            break;
                                                        }
                                                        else if (power_selected == 3 && i == 3 && j == 4)
                                                        {
                                                            _DrawHelp = false;
                                                            Power_Action(i, j);
                                                            break;
                                                        }
                                                        else if (power_selected == 4 && i == 4 && j == 4)
                                                        {
                                                            _DrawHelp = false;
                                                            Power_Action(i, j);
                                                            break;
                                                        }
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        Power_Action(i, j);
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        // The selection is cleared after this tap unless help is
                                        // still on or power 4 is waiting for a colour choice. A
                                        // tap that misses every cell therefore deselects the
                                        // power.
                                        if (!_DrawHelp && !is_cube_color_change)
                                            power_selected = -1;
                                        return;
                                    }

                                }

                            }


                            #endregion
                        }

                    }

                }
            }
        }

        /// <summary>
        /// Builds a string with one "row,col,value#" entry for each border cell whose value is not
        /// "None". Example: a border at row 2, col 3 adds "2,3," followed by that entry and "#".
        /// </summary>
        private void Print_Border()
        {
            string _data = "";
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < cols; j++)
                {
                    if (borderMatrix_above[i, j] != "None")
                    {
                        _data = _data + i + "," + j + "," + borderMatrix_above[i, j] + "#";
                    }
                }
            }
        }

        /// <summary>
        /// Runs the selected power on cell (i, j), with the cases keyed by power_selected as listed
        /// in _power_description.
        /// </summary>
        private void Power_Action(int i, int j)
        {

            switch (power_selected)
            {
                case (0):
                    CheckForUseHammer(i, j);
                    break;
                case (1):
                    #region rocket action
                    AudioManager.PlaySound("rocket");
                    canDetectTouch = false;
                    // is_rocket_tool is set only for the length of the blast call. The row blast
                    // starts at column 0 of the tapped row, whatever column was tapped.
                    is_rocket_tool = true;
                    HorizontalGemRowBlast(i, 0, false, true, true, 15, false, false);
                    is_rocket_tool = false;
                    if (MainPage._power_count[1] > 0)
                    {
                        MainPage._power_count[1]--;
                        // As with every power here, the stored count is only decremented and saved
                        // when it is above zero.
                        MainPage.UpdateDatabaseInfo(1, MainPage._power_count[1], 2, MainPage.TotalCoins);
                    }
                    #endregion
                    break;

                case (2):
                    #region vertical rocket
                    AudioManager.PlaySound("rocket");
                    canDetectTouch = false;
                    is_rocket_tool = true;
                    // The column blast always starts from the bottom row, rows − 1, of the tapped
                    // column.
                    VerticalGemColumnBlast(rows - 1, j, false, true, true, 15, false, false);
                    is_rocket_tool = false;
                    if (MainPage._power_count[2] > 0)
                    {
                        MainPage._power_count[2]--;
                        MainPage.UpdateDatabaseInfo(2, MainPage._power_count[2], 2, MainPage.TotalCoins);
                    }

                    #endregion
                    break;

                case (3):
                    // The colour blast applies only to cells whose name contains "Move_Block". The
                    // colour is the last character of the name. The effect starts from the button
                    // position for power 3: (705, 319) in landscape or (279, 665) in portrait.
                    if (_matrix[i, j].Contains("Move_Block"))
                    {
                        canDetectTouch = false;
                        if (screenManager.screen_orientation == ScreenManager.Orientation.Landscape)
                            _list_of_color_blast.Add(new Color_Blast(Vector2(705, 88 + power_selected * 77), i, j, _matrix[i, j][_matrix[i, j].Length - 1].ToString(), 0, false));
                        else
                            _list_of_color_blast.Add(new Color_Blast(Vector2(88 + power_selected * 77 - 40, 665), i, j, _matrix[i, j][_matrix[i, j].Length - 1].ToString(), 0, false));
                        if (MainPage._power_count[3] > 0)
                        {
                            MainPage._power_count[3]--;
                            MainPage.UpdateDatabaseInfo(3, MainPage._power_count[3], 2, MainPage.TotalCoins);
                        }

                    }
                    else
                        AudioManager.PlaySound("wrong_piece");
                    break;

                case (4):
                    #region spinner
                    // The spinner records the cube's cell and offers every entry in block_indexes
                    // except the cube's current colour. Example: for a cube ending in '2' with
                    // indexes 1, 2 and 3, it offers 1 and 3. The name must end in a digit,
                    // otherwise Convert.ToInt32 throws. The count is spent later, when a colour is
                    // chosen.
                    if (_matrix[i, j].Contains("Move_Block"))
                    {
                        color_cube_row = i;
                        color_cube_col = j;
                        color_cube_change.Clear();
                        int color_block_value = Convert.ToInt32(_matrix[i, j][_matrix[i, j].Length - 1].ToString());
                        for (int k = 0; k < block_indexes.Count; k++)
                        {
                            if (block_indexes[k] != color_block_value)
                                color_cube_change.Add(block_indexes[k]);
                        }
                        is_cube_color_change = true;
                    }
                    else
                        AudioManager.PlaySound("wrong_piece");
                    #endregion
                    break;
                default:
                    break;
            }

        }
        /// <summary>
        /// Seeds the matched list with the tapped cell. The loop reads Count on every pass, so
        /// specials appended by AddAdjacentSpecialBlocks are expanded in turn until no new ones are
        /// added.
        /// </summary>
        private void UpdateBlastCode(int _row, int _col)
        {
            _listOfMatchedBlock.Clear();
            _listOfMatchedBlock.Add(new Block(_row, _col, ""));
            for (int i = 0; i < _listOfMatchedBlock.Count; i++)
            {
                AddAdjacentSpecialBlocks(_listOfMatchedBlock[i].Row, _listOfMatchedBlock[i].Col);
            }
            // A group of two or more becomes one combined effect. Two or more colour blasts give
            // All_Blast. One colour blast combines with rotors and bombs, taking the last colour
            // digit seen. Otherwise rotors and bombs give Big_Cross_Blast, Move_Cross_Blast or
            // Big_Bomb_Blast. Example: Move_Color_Blast_2 next to Move_Bomb_Blast gives
            // Color_to_bomb_Blast with colour "2". A group with none of these counted names queues
            // nothing, but its blocks are still deleted.
            if (_listOfMatchedBlock.Count >= 2)
            {
                int _count_for_rotor = 0;//horizontal or vertical
                int _count_for_bomb = 0; // bomb
                int _count_for_color = 0; // color blast
                string _color_number = "";
                for (int i = 0; i < _listOfMatchedBlock.Count; i++)
                {
                    if (_matrix[_listOfMatchedBlock[i].Row, _listOfMatchedBlock[i].Col] == "Move_Horizontal_Blast")
                    {
                        _count_for_rotor++;
                    }
                    else if (_matrix[_listOfMatchedBlock[i].Row, _listOfMatchedBlock[i].Col] == "Move_Vertical_Blast")
                    {
                        _count_for_rotor++;
                    }
                    else if (_matrix[_listOfMatchedBlock[i].Row, _listOfMatchedBlock[i].Col] == "Move_Bomb_Blast")
                        _count_for_bomb++;
                    else if (_matrix[_listOfMatchedBlock[i].Row, _listOfMatchedBlock[i].Col] == "Move_Color_Blast_1")
                    {
                        _count_for_color++;
                        _color_number = "1";
                    }
                    else if (_matrix[_listOfMatchedBlock[i].Row, _listOfMatchedBlock[i].Col] == "Move_Color_Blast_2")
                    {
                        _count_for_color++;
                        _color_number = "2";
                    }
                    else if (_matrix[_listOfMatchedBlock[i].Row, _listOfMatchedBlock[i].Col] == "Move_Color_Blast_3")
                    {
                        _count_for_color++;
                        _color_number = "3";
                    }
                    else if (_matrix[_listOfMatchedBlock[i].Row, _listOfMatchedBlock[i].Col] == "Move_Color_Blast_4")
                    {
                        _count_for_color++;
                        _color_number = "4";
                    }
                    else if (_matrix[_listOfMatchedBlock[i].Row, _listOfMatchedBlock[i].Col] == "Move_Color_Blast_5")
                    {
                        _count_for_color++;
                        _color_number = "5";
                    }
                    else if (_matrix[_listOfMatchedBlock[i].Row, _listOfMatchedBlock[i].Col] == "Move_Color_Blast_6")
                    {
                        _count_for_color++;
                        _color_number = "6";
                    }

                }
                if (_count_for_color >= 2)
                {
                    _listOfSpecialCreate.Add(new SpecialGemCreation(_listOfMatchedBlock, _row, _col, "All_Blast", true, ""));
                }
                else if (_count_for_color == 1)
                {
                    if (_count_for_rotor > 0 && _count_for_bomb > 0)
                        _listOfSpecialCreate.Add(new SpecialGemCreation(_listOfMatchedBlock, _row, _col, "Color_to_bomb_rotor_Blast", true, _color_number));
                    else if (_count_for_rotor > 0)
                        _listOfSpecialCreate.Add(new SpecialGemCreation(_listOfMatchedBlock, _row, _col, "Color_to_rotor_Blast", true, _color_number));
                    else if (_count_for_bomb > 0)
                        _listOfSpecialCreate.Add(new SpecialGemCreation(_listOfMatchedBlock, _row, _col, "Color_to_bomb_Blast", true, _color_number));
                }
                else
                {
                    if (_count_for_rotor > 0 && _count_for_bomb > 0)
                        _listOfSpecialCreate.Add(new SpecialGemCreation(_listOfMatchedBlock, _row, _col, "Big_Cross_Blast", true, ""));
                    else if (_count_for_rotor > 0)
                        _listOfSpecialCreate.Add(new SpecialGemCreation(_listOfMatchedBlock, _row, _col, "Move_Cross_Blast", true, ""));
                    else if (_count_for_bomb > 0)
                        _listOfSpecialCreate.Add(new SpecialGemCreation(_listOfMatchedBlock, _row, _col, "Big_Bomb_Blast", true, ""));

                }

                isRearrangementDone = false; // stop the enter of extra moves 
                if (moves > 0 && counter_for_generate_toys < max_counter_for_toys)
                    counter_for_generate_toys++; // same reason as above

                // Every block in the group is removed from the board through DeleteBlockFromList.
                for (int i = 0; i < _listOfMatchedBlock.Count; i++)
                {
                    DeleteBlockFromList(_listOfMatchedBlock[i].Row, _listOfMatchedBlock[i].Col, -1, true, true);

                }
            }
            else
            {
                // A lone special fires its own blast. A colour blast uses the last character of
                // its name as the colour, and Move_Cross_Blast fires both a column and a row blast
                // from the tapped cell.
                _listOfMatchedBlock.Clear();
                if (_matrix[_row, _col].Contains("Move_Color"))//multi color
                {
                    char _color_number = _matrix[_row, _col][_matrix[_row, _col].Length - 1];


                    ColorBlastCode(_row, _col, _color_number.ToString(), false, false);
                }
                else
                {
                    switch (_matrix[_row, _col])
                    {
                        #region simple power
                        case ("Move_Horizontal_Blast"):

                            HorizontalGemRowBlast(_row, _col, false, true, true, 8, true, true);
                            break;

                        case ("Move_Vertical_Blast"):
                            VerticalGemColumnBlast(_row, _col, false, true, true, 8, true, true);
                            break;
                        case ("Move_Bomb_Blast"):
                            BombGemDeletion(_row, _col, true);
                            break;
                        case ("Move_Cross_Blast"):
                            VerticalGemColumnBlast(_row, _col, false, true, true, 8, true, true);
                            HorizontalGemRowBlast(_row, _col, false, true, true, 8, true, true);
                            break;
                        #endregion
                    }
                }
            }
        }

        /// <summary>
        /// Starts the effect for a combined power name. The cross combos are queued as
        /// Merge_Power_Action entries. The big bomb plays its effect and a spine animation at the
        /// centre of the cell. The three colour combos go to Color_To_Change_Code. An unknown name
        /// does nothing.
        /// </summary>
        public void Merge_Power_Action(string _action_name, int _row, int _col, string _color)
        {

            if (_action_name == "Move_Cross_Blast")
            {
                _list_Of_Merge_Power.Add(new Merge_Power_Action(_row, _col, _action_name, "", -1, false));
            }
            else if (_action_name == "Big_Bomb_Blast")
            {
                AudioManager.PlayEffect("TNTBig");
                // The animation is centred on the cell. For column c its x is leftGap + c ×
                // imageWidth + imageWidth / 2, and its y follows the same pattern with upperGap,
                // the row and imageHeight.
                _listOfSpineAnimations.Add(new SpineAnimation(
                    Vector2(leftGap + _col * imageWidth + imageWidth / 2, upperGap + _row * imageHeight + imageHeight / 2),
                    "tnt", "tnt_big", false, false));
                _listOfSpineAnimations[_listOfSpineAnimations.Count - 1].row = _row;
                _listOfSpineAnimations[_listOfSpineAnimations.Count - 1].col = _col;
                _listOfSpineAnimations[_listOfSpineAnimations.Count - 1].SetAnimation(0, 1, false, 0, 4);
            }
            else if (_action_name == "Big_Cross_Blast")
            {

                _list_Of_Merge_Power.Add(new Merge_Power_Action(_row, _col, _action_name, "", -1, false));
            }
            else if (_action_name == "Color_to_bomb_Blast")
            {

                Color_To_Change_Code(_row, _col, "Bomb", _color);
            }
            else if (_action_name == "Color_to_rotor_Blast")
            {

                Color_To_Change_Code(_row, _col, "Rotor", _color);
            }
            else if (_action_name == "Color_to_bomb_rotor_Blast")
            {

                Color_To_Change_Code(_row, _col, "Rotor_Bomb", _color);
            }
            else if (_action_name == "All_Blast")
            {

                AudioManager.PlaySound("all_blast_start");
                _listOfSpineAnimations.Add(new SpineAnimation(
                    Vector2(leftGap + _col * imageWidth + imageWidth / 2, upperGap + _row * imageHeight + imageHeight / 2),
                    "double_rubik_effect", "all_blast", true, false));
                _xml_animations.Add(new Xml_Animation(_row, _col, ("citiexi_"), true, false));
                // The All_Blast cell is stored in previousRow and previousCol, which
                // All_Blast_Action later reads.
                previousRow = _row;
                previousCol = _col;

            }

        }
        /// <summary>
        /// Blasts from the cell held in previousRow and previousCol, then sets is_all_blast. Update
        /// keeps stepping _listOfMatchedBlock until that list is empty.
        /// </summary>
        public void All_Blast_Action()
        {
            Initialize_Achievement(28);
            AllBlast(previousRow, previousCol);
            is_all_blast = true;

        }
    }
}
