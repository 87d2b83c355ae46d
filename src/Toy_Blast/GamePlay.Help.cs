/*
 * Sets up the tutorial help state for a newly started level and draws it. UpdateHelpVariables
 * reads the level id from valid_levels at levelNumber - 1, so levelNumber is 1-based. A switch on
 * that id sets the help text range (helpTextNumber up to max_help_number), touch detection,
 * continue_screen and a block name, and for five ids it may pick a power index into
 * help_block_value. When an index is picked, the power is stocked and saved to the database after
 * the switch. DrawHelp only forwards to DrawHelpPortrait, which reads the state set here, so
 * UpdateHelpVariables has to run at scene start before help is drawn.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Gestures = Microsoft.Xna.Framework.Input.Touch.GestureType;

namespace Toy_Blast
{
    #region Game play screen code...
    sealed partial class GamePlay : Shared.GameScreen
    {
        #region Help methods...
        // method to update helpTextNumber variable as soon as we start playing a new scene...
        void UpdateHelpVariables()
        {
            // set help button value to -1...
            help_block_value = -1;
            // Both resets happen before the switch, so a level whose case assigns neither keeps -1
            // and an empty block name, not the previous level's values. The switch has no default,
            // so for an id with no case only these two fields change and the rest of the help
            // state carries over.
            help_block_value_string = "";

            // set helpTextNumber...
            switch (valid_levels[levelNumber - 1])
            {
                // for first level of game...
                case 1:
                    // First help level: helpTextNumber starts at 1 and max_help_number ends at 2,
                    // so this level's help spans the numbers 1 to 2. Where both are set to the
                    // same value, as in case 5 (9 and 9), the span holds a single number.
                    helpTextNumber = 1;
                    max_help_number = 2;
                    // Every case, including both branches of the power cases, assigns
                    // canDetectTouch, so only an id with no case keeps the old value.
                    canDetectTouch = true;
                    // Setting continue_screen false here pairs touch input with a block hint
                    // instead of the continue flow used by the touch-disabled cases further down.
                    continue_screen = false;
                    // Names the block this level's help refers to. Cases 3, 4, 9, 16, 23 and 31
                    // use the same name, and case 181 uses a different one.
                    help_block_value_string = "Move_Block2";
                    break;

                // Cases 2 to 5 do not assign continue_screen, so it keeps whatever value it held
                // before this call.
                case 2:
                    helpTextNumber = 3;
                    max_help_number = 4;
                    canDetectTouch = true;
                    help_block_value_string = "Move_Block4";
                    break;

                case 3:
                    helpTextNumber = 5;
                    max_help_number = 6;
                    canDetectTouch = true;
                    help_block_value_string = "Move_Block2";
                    break;

                case 4:
                    helpTextNumber = 7;
                    max_help_number = 8;
                    canDetectTouch = true;
                    help_block_value_string = "Move_Block2";
                    break;

                // Case 5 sets no block name, so the empty string from the reset stays in place.
                case 5:
                    helpTextNumber = 9;
                    max_help_number = 9;
                    canDetectTouch = true;
                    break;

                // Touch off with continue_screen on. Every case from 46 onward uses this same
                // combination except 181, each with a single help number (start equals end).
                case 6:
                    helpTextNumber = 10;
                    max_help_number = 10;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;

                // Power tutorial for index 0. If that power is already active, help is switched
                // off and helpTextNumber is left as it was. Otherwise help 11 to 12 is shown and
                // index 0 is chosen. Cases 12, 19, 25 and 33 follow the same shape, with indices
                // 1, 2, 3 and 4 and help ranges 14–15, 17–18, 20–21 and 23–24.
                case 18:
                    if (is_power_active[0])
                    {
                        // Both isDrawHelp and _DrawHelp are cleared together. Touch stays enabled,
                        // so play goes on with no help overlay.
                        isDrawHelp = false;
                        _DrawHelp = false;
                        canDetectTouch = true;
                    }
                    else
                    {
                        helpTextNumber = 11;
                        max_help_number = 12;
                        canDetectTouch = true;

                        // A value other than -1 is what makes the block after the switch run. It
                        // indexes both _power_count and is_power_active, so it must stay within
                        // the 0 to 4 range used by these five cases.
                        help_block_value = 0;
                    }
                    break;

                case 9:
                    helpTextNumber = 13;
                    max_help_number = 13;
                    canDetectTouch = true;
                    continue_screen = false;
                    help_block_value_string = "Move_Block2";
                    break;

                case 12:
                    // Same check as case 18, but against is_power_active[1]. Because the block
                    // after the switch sets that flag to true, a later visit to this level takes
                    // the first branch and skips the tutorial.
                    if (is_power_active[1])
                    {
                        isDrawHelp = false;
                        _DrawHelp = false;
                        canDetectTouch = true;
                    }
                    else
                    {
                        helpTextNumber = 14;
                        max_help_number = 15;
                        canDetectTouch = true;

                        // Index 1 stocks power 1 after the switch. For example, a first visit
                        // leaves _power_count[1] at 2 and is_power_active[1] true.
                        help_block_value = 1;
                    }
                    break;

                case 16:
                    helpTextNumber = 16;
                    max_help_number = 16;
                    canDetectTouch = true;
                    continue_screen = false;
                    help_block_value_string = "Move_Block2";
                    break;

                case 19:
                    if (is_power_active[2])
                    {
                        isDrawHelp = false;
                        _DrawHelp = false;
                        canDetectTouch = true;
                    }
                    else
                    {
                        helpTextNumber = 17;
                        max_help_number = 18;
                        canDetectTouch = true;

                        // Index 2 selects is_power_active[2] and _power_count[2] in the grant step
                        // below.
                        help_block_value = 2;
                    }
                    break;

                case 23:
                    helpTextNumber = 19;
                    max_help_number = 19;
                    canDetectTouch = true;
                    continue_screen = false;
                    help_block_value_string = "Move_Block2";
                    break;

                case 25:
                    if (is_power_active[3])
                    {
                        isDrawHelp = false;
                        _DrawHelp = false;
                        canDetectTouch = true;
                    }
                    else
                    {
                        helpTextNumber = 20;
                        max_help_number = 21;
                        canDetectTouch = true;

                        // Index 3 links this level's help range 20 to 21 with the power-3 grant
                        // after the switch.
                        help_block_value = 3;
                    }
                    break;

                case 31:
                    helpTextNumber = 22;
                    max_help_number = 22;
                    canDetectTouch = true;
                    continue_screen = false;
                    help_block_value_string = "Move_Block2";
                    break;

                case 33:
                    if (is_power_active[4])
                    {
                        isDrawHelp = false;
                        _DrawHelp = false;
                        canDetectTouch = true;
                    }
                    else
                    {
                        helpTextNumber = 23;
                        max_help_number = 24;
                        canDetectTouch = true;

                        // Index 4 is the highest index set in this switch, so is_power_active and
                        // _power_count need at least five entries.
                        help_block_value = 4;
                    }
                    break;

                // From here the level ids run upward and helpTextNumber rises by one per case,
                // from 26 to 55. Each of these cases turns touch off and sets continue_screen to
                // true.
                case 46:
                    helpTextNumber = 26;
                    max_help_number = 26;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;

                case 61:
                    helpTextNumber = 27;
                    max_help_number = 27;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;

                case 76:
                    helpTextNumber = 28;
                    max_help_number = 28;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;

                case 91:
                    helpTextNumber = 29;
                    max_help_number = 29;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;

                case 106:
                    helpTextNumber = 30;
                    max_help_number = 30;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;

                case 121:
                    helpTextNumber = 31;
                    max_help_number = 31;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;

                case 136:
                    helpTextNumber = 32;
                    max_help_number = 32;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;

                case 151:
                    helpTextNumber = 33;
                    max_help_number = 33;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;

                case 166:
                    helpTextNumber = 34;
                    max_help_number = 34;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;

                // The only late case that keeps touch on and shows a two-number range (35 to 36).
                // It also clears continue_screen and sets its own block name.
                case 181:
                    helpTextNumber = 35;
                    max_help_number = 36;
                    canDetectTouch = true;
                    continue_screen = false;
                    help_block_value_string = "Move_Cat_Close";
                    break;

                // Like case 46 and its neighbours, a one-number help (37) with touch off and
                // continue_screen on.
                case 221:
                    helpTextNumber = 37;
                    max_help_number = 37;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;

                case 261:
                    helpTextNumber = 38;
                    max_help_number = 38;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;

                case 341:
                    helpTextNumber = 39;
                    max_help_number = 39;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;

                case 381:
                    helpTextNumber = 40;
                    max_help_number = 40;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;

                case 418:
                    helpTextNumber = 41;
                    max_help_number = 41;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;

                case 453:
                    helpTextNumber = 42;
                    max_help_number = 42;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;

                case 490:
                    helpTextNumber = 43;
                    max_help_number = 43;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;

                case 526:
                    helpTextNumber = 44;
                    max_help_number = 44;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;

                case 563:
                    helpTextNumber = 45;
                    max_help_number = 45;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;

                case 599:
                    helpTextNumber = 46;
                    max_help_number = 46;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;

                case 635:
                    helpTextNumber = 47;
                    max_help_number = 47;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;

                case 671:
                    helpTextNumber = 48;
                    max_help_number = 48;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;

                case 709:
                    helpTextNumber = 49;
                    max_help_number = 49;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;

                case 749:
                    helpTextNumber = 50;
                    max_help_number = 50;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;

                case 788:
                    helpTextNumber = 51;
                    max_help_number = 51;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;

                case 826:
                    helpTextNumber = 52;
                    max_help_number = 52;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;

                case 866:
                    helpTextNumber = 53;
                    max_help_number = 53;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;

                case 906:
                    helpTextNumber = 54;
                    max_help_number = 54;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;

                case 946:
                    helpTextNumber = 55;
                    max_help_number = 55;
                    canDetectTouch = false;
                    continue_screen = true;
                    break;
            }

            // only in case of tutorial screens, update power up details...
            if (help_block_value != -1)
            {
                // set power_count to 2...
                Shared.MainPage._power_count[help_block_value] = 2;

                // set isPowerActive to true...
                is_power_active[help_block_value] = true;

                // update power up count and coins count in database...
                Shared.MainPage.UpdateDatabaseInfo(help_block_value, 2, 2, Shared.MainPage.TotalCoins);

                // Second database write for the same power index. It runs right after the count is
                // set to 2, the active flag is set and the first write (which passes TotalCoins)
                // is made. Its arguments differ from the first call in the two middle numbers and
                // in the last one, which is 0.
                Shared.MainPage.UpdateDatabaseInfo(help_block_value, 1, 4, 0);
            }
        }

        // method to draw help...
        void DrawHelp()
        {
            #region Orientation Portrait code...
            // our code for Orientation Portrait...
            DrawHelpPortrait();
            #endregion
        }
        #endregion
    }
    #endregion
}
