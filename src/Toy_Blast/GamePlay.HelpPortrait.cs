/*
 * Draws one step of the in-game tutorial overlay, chosen by helpTextNumber, each time it is
 * called. Each case of the switch paints its own scene. That is usually a dimming layer, then the
 * board cells, elements or toolbar items the step is about, then a highlight and a hand. Each case
 * also fills in message, xHelp, yHelp, help_box_scale and help_text_scale. The code after the
 * switch reads those values to draw one shared message panel: a grey box, the message split into
 * lines at '#', and a CONTINUE button on the box's lower right. Because the dimming rectangle
 * covers whatever spriteBatch has already drawn this frame, a case must draw anything it wants
 * shown at full brightness after that rectangle.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Shared;
using TweenEngine;
using Microsoft.Xna.Framework.Content;
using MonoGame.Extended.BitmapFonts;

namespace Toy_Blast
{
    internal sealed partial class GamePlay : GameScreen
    {
        /// <summary>
        /// Issues only spriteBatch Draw and DrawString calls, so it has to run between
        /// spriteBatch.Begin and End. Apart from drawing, it writes the fields xHelp, yHelp,
        /// help_box_scale and, in many cases, eyePosition and eyeScale, and these keep their values
        /// after it returns.
        /// </summary>
        private void DrawHelpPortrait()
        {
            // If helpTextNumber matches no case, message stays empty. Split then returns a single
            // empty line, so the panel and CONTINUE button are still drawn, just with no text.
            string message = "";
            // help_box_scale is a field, so it is reset on every call. An unmatched helpTextNumber
            // then gets a full-size panel instead of whatever scale the previous step left behind.
            help_box_scale = 1.0f;
            // index has two jobs. The toolbar cases set it to a slot number, and the text loop
            // after the switch reuses it as the line counter.
            int index = 0;
            // help_row and help_col start at -1 and are only filled by the out-parameter form of
            // Draw_Help_element, which cases 4, 6 and 8 use.
            int help_row = -1;
            int help_col = -1;
            // Default text scale for steps that don't set their own; cases 1 to 5 and 7 keep this
            // 0.4.
            float help_text_scale = 0.4f;
            // Each case sets the panel values that the code after the switch reads. Steps with no
            // matching case fall through with the defaults set above.
            switch (helpTextNumber)
            {
                case 1:
                    {
                        // eyePosition and eyeScale are assigned before the DrawEye call for cell
                        // (1,5). The scale of 5.7 by 1.5 gives a wide, flat shape.
                        eyePosition = new Vector2(273, 367);
                        eyeScale = new Vector2(5.7f, 1.5f);
                        DrawEye(1, 5);
                        message = "Tap on group of 2#or more cubes to#collect them!";
                        // xHelp and yHelp are the panel's reference corner. The grey box itself is
                        // drawn 70 pixels below yHelp, so yHelp 40 puts its top at y 110.
                        xHelp = 80;
                        yHelp = 40;
                        help_box_scale = 0.85f;

                        // The hand goes on the same cell, (1,5), that DrawEye was given.
                        DrawHand(1, 5);
                    }
                    break;
                case 2:
                    {
                        // Step 2 draws no dimming layer; it only adds a highlight at a fixed
                        // screen point over the existing frame.
                        message = "Collect required#cubes to finish#the level!";
                        xHelp = 30;
                        yHelp = 160;
                        help_box_scale = 0.85f;
                        eyePosition = new Vector2(250, 110);
                        eyeScale = new Vector2(4.500002f, 4f);
                        // SpriteArray[3] is drawn with its origin at its centre, so eyePosition is
                        // the centre of the highlight and eyeScale stretches it on each axis
                        // separately, for example 4.5 wide by 4 high here.
                        spriteBatch.Draw(SpriteArray[3], eyePosition, null, Color.White, 0,
                                    new Vector2(SpriteArray[3].Width / 2, SpriteArray[3].Height / 2), eyeScale, SpriteEffects.None, 0);

                    }
                    break;
                case 3:
                    {
                        // Color.Black * 0.5f is black at half alpha, so the board drawn earlier
                        // still shows through at half strength behind this layer.
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.5f);
                        // These five cells are redrawn after the dimming layer, so they appear at
                        // full brightness: three in row 3 (columns 2 to 4) and two in row 2
                        // (columns 3 and 4).
                        DrawGems(3, 2);
                        DrawGems(3, 3);
                        DrawGems(3, 4);
                        DrawGems(2, 3);
                        DrawGems(2, 4);
                        // The highlight position is a fixed screen coordinate here, not one
                        // computed from the grid, so it only lines up with the five cells for the
                        // board layout it was set for.
                        eyePosition = new Vector2(258, 385);
                        eyeScale = new Vector2(4.6f, 4.5f);
                        spriteBatch.Draw(SpriteArray[3], eyePosition, null, Color.White, 0,
                                    new Vector2(SpriteArray[3].Width / 2, SpriteArray[3].Height / 2), eyeScale, SpriteEffects.None, 0);
                        message = "Try matching 5#cubes to see#what happens!";
                        xHelp = 80;
                        yHelp = 50;
                        help_box_scale = 0.85f;
                        // The hand points at (3,3), one of the cells just redrawn.
                        DrawHand(3, 3);
                    }
                    break;
                case 4:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.5f);
                        // This form of Draw_Help_element reports, through its out parameters, the
                        // row and column used for the drawn element. The highlight and hand below
                        // follow that cell.
                        Draw_Help_element("Move_Horizontal_Blast", out help_row, out help_col);
                        // If the horizontal lookup leaves help_row at -1, the vertical form is
                        // tried and overwrites both out values.
                        if (help_row == -1)
                        {
                            Draw_Help_element("Move_Vertical_Blast", out help_row, out help_col);
                        }
                        // Centre of cell (help_row, help_col). For example, help_col 3 gives x =
                        // leftGap + 3*imageWidth + imageWidth/2, and the same pattern with
                        // upperGap and imageHeight gives y.
                        eyePosition = new Vector2(leftGap + help_col * imageWidth + imageWidth / 2, upperGap + help_row * imageHeight + imageHeight / 2);
                        // A scale of about 2.7 by 2.6 fits a single cell. This is the same value
                        // used in cases 6 and 8, which highlight one element the same way.
                        eyeScale = new Vector2(2.700002f, 2.6f);
                        spriteBatch.Draw(SpriteArray[3], eyePosition, null, Color.White, 0,
                                    new Vector2(SpriteArray[3].Width / 2, SpriteArray[3].Height / 2), eyeScale, SpriteEffects.None, 0);
                        message = "Great! Now click#the Rocket to#see what it does!";
                        xHelp = 60;
                        yHelp = 70;
                        help_box_scale = 0.85f;
                        // The hand uses the same row and column as the highlight, so both follow
                        // wherever the element was found.
                        DrawHand(help_row, help_col);
                        // Called last in this case, so whatever it draws lands on top of the
                        // highlight and hand.
                        DrawRocketChangeDirectionHelp();
                    }
                    break;
                case 5:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.5f);
                        // Seven cells are redrawn undimmed: three in row 3, three in row 2 and one
                        // in row 1, column 3. This matches the seven-cube match named in the
                        // message.
                        DrawGems(3, 2);
                        DrawGems(3, 3);
                        DrawGems(3, 4);
                        DrawGems(2, 2);
                        DrawGems(2, 3);
                        DrawGems(2, 4);
                        DrawGems(1, 3);

                        // A fixed-point highlight at 5 by 5, large enough to cover the block of
                        // cells redrawn above.
                        eyePosition = new Vector2(253, 380);
                        eyeScale = new Vector2(5.0f, 5.0f);
                        spriteBatch.Draw(SpriteArray[3], eyePosition, null, Color.White, 0,
                                    new Vector2(SpriteArray[3].Width / 2, SpriteArray[3].Height / 2), eyeScale, SpriteEffects.None, 0);
                        message = "Now click a#match of 7#cubes";
                        xHelp = 60;
                        yHelp = 40;
                        help_box_scale = 0.8f;
                        // The hand sits on (2,3), the middle cell of the seven.
                        DrawHand(2, 3);
                    }
                    break;
                case 6:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.5f);
                        // Same lookup-and-follow pattern as case 4, but with a single element name
                        // and no fallback.
                        Draw_Help_element("Move_Bomb_Blast", out help_row, out help_col);

                        eyePosition = new Vector2(leftGap + help_col * imageWidth + imageWidth / 2, upperGap + help_row * imageHeight + imageHeight / 2);
                        eyeScale = new Vector2(2.700002f, 2.6f);
                        spriteBatch.Draw(SpriteArray[3], eyePosition, null, Color.White, 0,
                                    new Vector2(SpriteArray[3].Width / 2, SpriteArray[3].Height / 2), eyeScale, SpriteEffects.None, 0);
                        message = "Excellent! Click#the BOMB to clear#its neighbours!";
                        xHelp = 70;
                        yHelp = 120;
                        help_box_scale = 0.8f;
                        // The text scale drops to 0.35 so that each of the three lines fits the
                        // 0.8-scaled panel.
                        help_text_scale = 0.35f;
                        DrawHand(help_row, help_col);
                    }
                    break;
                case 7:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.5f);
                        // Redraws a three-by-three block, rows 2 to 4 and columns 3 to 5. The hand
                        // below goes on its centre cell, (3,4).
                        DrawGems(4, 3);
                        DrawGems(4, 4);
                        DrawGems(4, 5);
                        DrawGems(3, 3);
                        DrawGems(3, 4);
                        DrawGems(3, 5);
                        DrawGems(2, 3);
                        DrawGems(2, 4);
                        DrawGems(2, 5);
                        eyePosition = new Vector2(248, 375);
                        // Taller than wide, 4.6 by about 6.1, to cover the three rows of the
                        // block.
                        eyeScale = new Vector2(4.6f, 6.099997f);
                        spriteBatch.Draw(SpriteArray[3], eyePosition, null, Color.White, 0,
                                    new Vector2(SpriteArray[3].Width / 2, SpriteArray[3].Height / 2), eyeScale, SpriteEffects.None, 0);
                        message = "Match 9 cubes to#create a very#special item!";
                        xHelp = 60;
                        yHelp = 50;
                        help_box_scale = 0.8f;
                        DrawHand(3, 4);
                    }
                    break;
                case 8:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.5f);
                        // Same lookup-and-follow pattern as cases 4 and 6, for a single element
                        // name.
                        Draw_Help_element("Move_Color_Blast_2", out help_row, out help_col);

                        eyePosition = new Vector2(leftGap + help_col * imageWidth + imageWidth / 2, upperGap + help_row * imageHeight + imageHeight / 2);
                        eyeScale = new Vector2(2.700002f, 2.6f);
                        spriteBatch.Draw(SpriteArray[3], eyePosition, null, Color.White, 0,
                                    new Vector2(SpriteArray[3].Width / 2, SpriteArray[3].Height / 2), eyeScale, SpriteEffects.None, 0);
                        // This message has four '#'-separated lines, so it gets a larger box scale
                        // (0.90) and a smaller text scale (0.35).
                        message = "Amazing! Click the#Color Magnet to#collect every cubes#of that color!";
                        xHelp = 40;
                        yHelp = 80;
                        help_box_scale = 0.90f;
                        help_text_scale = 0.35f;
                        DrawHand(help_row, help_col);
                    }
                    break;
                case 9:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.5f);
                        // These calls use the form of Draw_Help_element without out parameters.
                        // The highlight and hand below use fixed positions instead: screen point
                        // (274,400) and cell (4,5).
                        Draw_Help_element("Move_Horizontal_Blast");
                        Draw_Help_element("Move_Bomb_Blast");
                        eyePosition = new Vector2(274, 400);
                        eyeScale = new Vector2(3.700001f, 2.6f);
                        spriteBatch.Draw(SpriteArray[3], eyePosition, null, Color.White, 0,
                                    new Vector2(SpriteArray[3].Width / 2, SpriteArray[3].Height / 2), eyeScale, SpriteEffects.None, 0);
                        message = "Click 2 special#items to make#a special effect";
                        xHelp = 60;
                        yHelp = 70;
                        help_box_scale = 0.8f;
                        DrawHand(4, 5);
                    }
                    break;
                case 10:
                    {
                        // 0.75 alpha darkens more than the 0.5 used in the earlier steps. Most of
                        // the later steps use this value.
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                        // Both elements are drawn over the dark layer. This step draws no
                        // highlight or hand, only the panel.
                        Draw_Help_element("Move_Toy_One");
                        Draw_Help_element("Move_Toy_Two");
                        message = "Bring the Cute toys#to the ground to#collect them";
                        xHelp = 50;
                        yHelp = 300;
                        help_box_scale = 0.9f;
                    }
                    break;
                case 11:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                        // Toolbar slot 0. A slot's x is 88 + index*77 - 40, so slot 0 is at x 48,
                        // y 665, and each later slot sits 77 pixels to the right.
                        index = 0;
                        // The texture at _assets[20] is drawn first, centred at 0.6 scale and
                        // rotated by the rotation field. The slot's icon, _assets[14 + index],
                        // goes on top, centred, unrotated, at 0.75.
                        spriteBatch.Draw(_assets[20], new Vector2(88 + index * 77 - 40, 665), null, Color.White, rotation,
                                          new Vector2(_assets[20].Width / 2, _assets[20].Height / 2), 0.6f, SpriteEffects.None, 0);
                        spriteBatch.Draw(_assets[14 + index], new Vector2(88 + index * 77 - 40, 665), null, Color.White, 0,
                                    new Vector2(_assets[14 + index].Width / 2, _assets[14 + index].Height / 2), 0.75f, SpriteEffects.None, 0);
                        message = "Click here to#select the#Hammer!";
                        xHelp = 0;
                        yHelp = 350;
                        help_box_scale = 0.7f;
                        help_text_scale = 0.4f;
                        // The hand is drawn at the same toolbar point as the icon, not at a grid
                        // cell.
                        _hand_spine.Draw(spriteBatch, 88 + index * 77 - 40, 665);
                    }
                    break;
                case 12:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.5f);
                        // Cell (4,4) is redrawn, then the eye and hand are given the same cell.
                        DrawGems(4, 4);
                        // Only eyeScale is assigned here, before DrawEye; this case doesn't set
                        // eyePosition.
                        eyeScale = new Vector2(3, 3);
                        DrawEye(4, 4);
                        message = "Click this cube#to blast it";
                        xHelp = 60;
                        yHelp = 120;
                        help_box_scale = 0.7f;
                        help_text_scale = 0.4f;
                        DrawHand(4, 4);
                    }
                    break;
                case 13:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.5f);
                        DrawGems(4, 3);
                        DrawGems(4, 4);
                        DrawGems(4, 5);
                        eyeScale = new Vector2(5, 1.5f);
                        DrawEye(4, 4);
                        // Drawn after the eye, so this element is not covered by the highlight.
                        Draw_Help_element("Move_Beach");
                        message = "Make a match next#to Coral to#collect it";
                        xHelp = 40;
                        yHelp = 80;
                        help_box_scale = 0.8f;
                        help_text_scale = 0.37f;
                        // The hand points at (4,4), the middle of the three cells in row 4.
                        DrawHand(4, 4);
                    }
                    break;
                case 14:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                        // Toolbar slot 1: 88 + 77 - 40 gives x 125.
                        index = 1;
                        spriteBatch.Draw(_assets[20], new Vector2(88 + index * 77 - 40, 665), null, Color.White, rotation,
                                          new Vector2(_assets[20].Width / 2, _assets[20].Height / 2), 0.6f, SpriteEffects.None, 0);
                        spriteBatch.Draw(_assets[14 + index], new Vector2(88 + index * 77 - 40, 665), null, Color.White, 0,
                                    new Vector2(_assets[14 + index].Width / 2, _assets[14 + index].Height / 2), 0.75f, SpriteEffects.None, 0);
                        message = "Click here to#select the#Row Cleaner!";
                        xHelp = 5;
                        yHelp = 380;
                        help_box_scale = 0.7f;
                        help_text_scale = 0.35f;
                        // The hand is drawn at the slot-1 toolbar point.
                        _hand_spine.Draw(spriteBatch, 88 + index * 77 - 40, 665);
                    }
                    break;
                case 15:
                    {
                        // No dimming layer here; the earlier toolbar step's choice is followed by
                        // a highlight straight over the board.
                        eyePosition = new Vector2(240, 420);
                        // A long strip, 24.1 by 1.3 at (240,420), that spans one row across the
                        // board.
                        eyeScale = new Vector2(24.10006f, 1.3f);
                        spriteBatch.Draw(SpriteArray[3], eyePosition, null, Color.White, 0,
                                    new Vector2(SpriteArray[3].Width / 2, SpriteArray[3].Height / 2), eyeScale, SpriteEffects.None, 0);
                        message = "Click here to clear#elements of this#row";
                        xHelp = 40;
                        yHelp = 110;
                        help_box_scale = 0.7f;
                        help_text_scale = 0.35f;
                        // The hand is drawn at the strip's centre, eyePosition, rather than at a
                        // grid cell.
                        _hand_spine.Draw(spriteBatch, eyePosition.X, eyePosition.Y);
                    }
                    break;
                case 16:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                        // Rows are walked from the bottom up and columns left to right. Where
                        // sprites overlap, a higher row is drawn later and so ends up on top.
                        for (int i = rows - 1; i >= 0; --i)
                        {
                            for (int j = 0; j < cols; ++j)
                            {
                                // Only cells that hold an item and have their _Bubble_matrix flag
                                // set are redrawn, so the board outside the bubbles stays dimmed.
                                if (_matrix[i, j] != "None" && _Bubble_matrix[i, j] == true)
                                {
                                    DrawGems(i, j);
                                    // The bubble sprite is drawn at the cell centre. Its texture
                                    // index, source rectangle, angle, origin and scale all come
                                    // from the "Bubble" entries of _image_mapping_data and
                                    // _sprites.
                                    spriteBatch.Draw(_assets[_image_mapping_data["Bubble"].texture_index],
                                                    new Vector2(leftGap + j * imageWidth + imageWidth / 2, upperGap + i * imageHeight + imageHeight / 2),
                                                    new Rectangle?(_sprites[_image_mapping_data["Bubble"].image_name]._source),
                                                    Color.White,
                                                    _sprites[_image_mapping_data["Bubble"].image_name].angle,
                                                    _sprites[_image_mapping_data["Bubble"].image_name].center,
                                                    _image_mapping_data["Bubble"].scale,
                                                    SpriteEffects.None,
                                                    0.0f
                                                    );
                                }
                            }
                        }
                        message = "Make a match#on the Bubble#to clear it";
                        xHelp = 40;
                        yHelp = 60;
                        help_box_scale = 0.7f;
                        help_text_scale = 0.35f;
                        // The hand is always on (2,3), whatever cells the loop found bubbles in.
                        DrawHand(2, 3);
                    }
                    break;
                case 17:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                        // Toolbar slot 2: 88 + 154 - 40 gives x 202.
                        index = 2;
                        spriteBatch.Draw(_assets[20], new Vector2(88 + index * 77 - 40, 665), null, Color.White, rotation,
                                          new Vector2(_assets[20].Width / 2, _assets[20].Height / 2), 0.6f, SpriteEffects.None, 0);
                        spriteBatch.Draw(_assets[14 + index], new Vector2(88 + index * 77 - 40, 665), null, Color.White, 0,
                                   new Vector2(_assets[14 + index].Width / 2, _assets[14 + index].Height / 2), 0.75f, SpriteEffects.None, 0);
                        // Cases 11, 14, 17, 20 and 23 differ only in slot index, message and panel
                        // placement. xHelp is moved right with the slot.
                        message = "Click here to#select the#Column Cleaner!";
                        xHelp = 80;
                        yHelp = 380;
                        help_box_scale = 0.7f;
                        help_text_scale = 0.33f;
                        // The hand is drawn at the slot-2 toolbar point.
                        _hand_spine.Draw(spriteBatch, 88 + index * 77 - 40, 665);
                    }
                    break;
                case 18:
                    {
                        eyePosition = new Vector2(247, 445);
                        // A tall strip, 1.3 by 12.1 at (247,445), that spans one column.
                        eyeScale = new Vector2(1.300003f, 12.10006f);
                        spriteBatch.Draw(SpriteArray[3], eyePosition, null, Color.White, 0,
                                    new Vector2(SpriteArray[3].Width / 2, SpriteArray[3].Height / 2), eyeScale, SpriteEffects.None, 0);
                        message = "Click here to clear#elements of this#column";
                        xHelp = 50;
                        yHelp = 110;
                        help_box_scale = 0.7f;
                        help_text_scale = 0.33f;
                        // The hand goes on cell (4,4) instead of the strip's centre.
                        DrawHand(4, 4);
                    }
                    break;
                case 19:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                        // Three cells in row 3, columns 1 to 3, are redrawn undimmed, and then the
                        // brick element is drawn. The hand goes on the middle cell, (3,2).
                        DrawGems(3, 1);
                        DrawGems(3, 2);
                        DrawGems(3, 3);
                        Draw_Help_element("Fixed_Brick");
                        message = "Make a match#next to Brick#to break it";
                        xHelp = 20;
                        yHelp = 70;
                        help_box_scale = 0.75f;
                        help_text_scale = 0.36f;
                        DrawHand(3, 2);
                    }
                    break;
                case 20:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                        // Toolbar slot 3: 88 + 231 - 40 gives x 279.
                        index = 3;
                        spriteBatch.Draw(_assets[20], new Vector2(88 + index * 77 - 40, 665), null, Color.White, rotation,
                                          new Vector2(_assets[20].Width / 2, _assets[20].Height / 2), 0.6f, SpriteEffects.None, 0);
                        spriteBatch.Draw(_assets[14 + index], new Vector2(88 + index * 77 - 40, 665), null, Color.White, 0,
                                   new Vector2(_assets[14 + index].Width / 2, _assets[14 + index].Height / 2), 0.75f, SpriteEffects.None, 0);
                        message = "Click here to#select the Magic#Wand!";
                        xHelp = 90;
                        yHelp = 380;
                        help_box_scale = 0.75f;
                        help_text_scale = 0.35f;
                        // The hand is drawn at the slot-3 toolbar point.
                        _hand_spine.Draw(spriteBatch, 88 + index * 77 - 40, 665);
                    }
                    break;
                case 21:
                    {
                        // No dimming layer. eyeScale is set to 2 by 2 before DrawEye for cell
                        // (3,4), and the hand is placed on the same cell.
                        eyeScale = new Vector2(2, 2);
                        DrawEye(3, 4);
                        message = "Click this cube to#collect or remove#all same color cubes";
                        xHelp = 40;
                        yHelp = 80;
                        help_box_scale = 0.78f;
                        help_text_scale = 0.34f;
                        DrawHand(3, 4);
                    }
                    break;
                case 22:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                        // Every cell is scanned bottom-up. Only cells that hold an item and pass
                        // CheckForCage are redrawn.
                        for (int i = rows - 1; i >= 0; --i)
                        {
                            for (int j = 0; j < cols; ++j)
                            {
                                if (_matrix[i, j] != "None")
                                {
                                    if (CheckForCage(i, j))
                                    {
                                        DrawGems(i, j);
                                        // The ice shine is drawn at the cell centre at 0.55 scale,
                                        // on top of the cell just redrawn.
                                        _ice_shine.Draw(spriteBatch, 0, new Vector2(leftGap + j * imageWidth + imageWidth / 2, upperGap + i * imageHeight + imageHeight / 2), 0.55f);
                                    }
                                }
                            }
                        }
                        // (1,0) and (0,0) are redrawn after the loop, so if either also passed
                        // CheckForCage, it is now drawn over its own shine. The hand then points
                        // at (1,0).
                        DrawGems(1, 0);
                        DrawGems(0, 0);
                        message = "Make a color match#next to Ice to#break it";
                        xHelp = 20;
                        yHelp = 340;
                        help_box_scale = 0.75f;
                        help_text_scale = 0.35f;
                        DrawHand(1, 0);
                    }
                    break;
                case 23:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                        // Toolbar slot 4: 88 + 308 - 40 gives x 356.
                        index = 4;
                        spriteBatch.Draw(_assets[20], new Vector2(88 + index * 77 - 40, 665), null, Color.White, rotation,
                                          new Vector2(_assets[20].Width / 2, _assets[20].Height / 2), 0.6f, SpriteEffects.None, 0);
                        spriteBatch.Draw(_assets[14 + index], new Vector2(88 + index * 77 - 40, 665), null, Color.White, 0,
                                   new Vector2(_assets[14 + index].Width / 2, _assets[14 + index].Height / 2), 0.75f, SpriteEffects.None, 0);
                        message = "Click here to#select the#Syringe!";
                        xHelp = 120;
                        yHelp = 380;
                        help_box_scale = 0.7f;
                        help_text_scale = 0.35f;
                        // The hand is drawn at the slot-4 toolbar point.
                        _hand_spine.Draw(spriteBatch, 88 + index * 77 - 40, 665);
                    }
                    break;
                case 24:
                    {
                        // The same eye-and-hand pattern as cases 12 and 21, with both on cell
                        // (4,4).
                        eyeScale = new Vector2(2, 2);
                        DrawEye(4, 4);
                        message = "Click this cube#to change#its color";
                        xHelp = 60;
                        yHelp = 140;
                        help_box_scale = 0.7f;
                        help_text_scale = 0.35f;
                        DrawHand(4, 4);
                    }
                    break;
                case 25:
                    {
                        // This step draws nothing of its own; only the shared panel shows. It has
                        // two lines at full box scale and keeps the default text scale of 0.4.
                        message = "Choose a color syringe to#change cube's color";
                        xHelp = 140;
                        yHelp = 320;
                        help_box_scale = 1.0f;
                    }
                    break;
                case 26:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                        // Only cells whose _matrix entry is exactly "Fixed_Ice" are drawn over the
                        // dark layer.
                        for (int i = rows - 1; i >= 0; --i)
                        {
                            for (int j = 0; j < cols; ++j)
                            {
                                if (_matrix[i, j] == "Fixed_Ice")
                                {
                                    String image_name = _image_mapping_data[_matrix[i, j]].image_name;
                                    int texture_index = _image_mapping_data[_matrix[i, j]].texture_index;
                                    // The sprite is turned a further 90 degrees and stretched 1.1
                                    // times in height, with both axes multiplied by
                                    // scale_for_orientation. For example, a mapping scale of 0.5
                                    // and an orientation factor of 1 give a scale of (0.5, 0.55).
                                    spriteBatch.Draw(_assets[texture_index],
                                        new Vector2(leftGap + j * imageWidth + imageWidth / 2, upperGap + i * imageHeight + imageHeight / 2),
                                        new Rectangle?(_sprites[image_name]._source), Color.White, _sprites[image_name].angle + MathHelper.ToRadians(90),
                                        _sprites[image_name].center,
                                        new Vector2((_image_mapping_data[_matrix[i, j]].scale * scale_for_orientation), (_image_mapping_data[_matrix[i, j]].scale * 1.1f) * scale_for_orientation),
                                        SpriteEffects.None, 0.0f);
                                }
                            }
                        }
                        message = "Watch out for the#Spider-Web.If you#don't clear it,the#web will expand.";
                        xHelp = 40;
                        yHelp = 260;
                        help_box_scale = 0.9f;
                        help_text_scale = 0.35f;
                    }
                    break;

                case 27:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                        // All four block elements are drawn. There is no hand or highlight, so the
                        // panel text alone points the player to them.
                        Draw_Help_element("Fixed_Brick_Block1");
                        Draw_Help_element("Fixed_Brick_Block2");
                        Draw_Help_element("Fixed_Brick_Block3");
                        Draw_Help_element("Fixed_Brick_Block4");

                        message = "Make a color match#next to a Stone#to break it.";
                        xHelp = 40;
                        yHelp = 60;
                        help_box_scale = 0.8f;
                        help_text_scale = 0.35f;
                    }
                    break;
                case 28:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                        // Four cells are redrawn, at (1,4), (4,1), (4,4) and (4,7).
                        DrawGems(1, 4);
                        DrawGems(4, 1);
                        DrawGems(4, 4);
                        DrawGems(4, 7);
                        message = "Clear the bomb#cube before it#explodes.";
                        xHelp = 40;
                        // yHelp 460 puts the panel's top at y 530, low on the screen.
                        yHelp = 460;
                        help_box_scale = 0.8f;
                        help_text_scale = 0.4f;
                    }
                    break;
                case 29:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                        Draw_Help_element("Move_Pig_Bank");
                        message = "Turtle can be#cleared with#Rocket or Bomb";
                        xHelp = 40;
                        yHelp = 20;
                        help_box_scale = 0.7f;
                        help_text_scale = 0.33f;
                    }
                    break;
                case 30:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                        // Every rotor in _listOfRotor draws itself over the dark layer, in list
                        // order.
                        for (int i = 0; i < _listOfRotor.Count; ++i)
                        {
                            _listOfRotor[i].Draw(spriteBatch);
                        }
                        message = "Match all colors#next to the Rotor#to collect it!";
                        xHelp = 70;
                        yHelp = 30;
                        help_box_scale = 0.9f;
                        help_text_scale = 0.4f;
                    }
                    break;
                case 31:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                        // Draw_Help_Contains_String takes a substring rather than a full element
                        // name. Cases 32, 53 and 54 use the same call with other strings.
                        Draw_Help_Contains_String("Hat");
                        message = "Match same color#next to a Gift#Box to see#what's inside!";
                        xHelp = 40;
                        yHelp = 120;
                        help_box_scale = 0.9f;
                        help_text_scale = 0.32f;
                    }
                    break;
                case 32:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                        Draw_Help_Contains_String("Crystal");
                        message = "These crystal cubes#changes color after#every move you#make!";
                        xHelp = 40;
                        // A negative yHelp is allowed: with the 70-pixel offset, the panel's top
                        // lands at y 50.
                        yHelp = -20;
                        help_box_scale = 0.85f;
                        help_text_scale = 0.35f;
                    }
                    break;
                case 33:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                        Draw_Help_element("Move_Easter_Egg");
                        message = "Make 2 matches next#to the Egg to collect#the chocolate egg!";
                        xHelp = 40;
                        yHelp = 30;
                        help_box_scale = 0.85f;
                        help_text_scale = 0.35f;
                    }
                    break;
                case 34:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                        // Draws every item in _listOfBowling, as case 44 also does.
                        for (int i = 0; i < _listOfBowling.Count; ++i)
                        {
                            _listOfBowling[i].Draw(spriteBatch);
                        }

                        message = "Make matches next#to Bread to make#Sandwich!";
                        xHelp = 20;
                        yHelp = 60;
                        help_box_scale = 0.8f;
                        help_text_scale = 0.35f;

                    }
                    break;
                case 35:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                        // Two vertically adjacent cells in column 3 are redrawn, and the hand goes
                        // on the lower one, (1,3).
                        DrawGems(0, 3);
                        DrawGems(1, 3);
                        message = "Match 2 Glass-Case#together to break#the glass!";
                        xHelp = 40;
                        yHelp = 90;
                        help_box_scale = 0.9f;
                        help_text_scale = 0.33f;
                        DrawHand(1, 3);
                    }
                    break;
                case 36:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                        // Two horizontally adjacent cells in row 1 are redrawn, and the hand goes
                        // on the left one, (1,3).
                        DrawGems(1, 3);
                        DrawGems(1, 4);
                        message = "Now match 2#breaked Glass-Case#to collect the#Butterfly!";
                        xHelp = 40;
                        yHelp = 90;
                        help_box_scale = 1.0f;
                        help_text_scale = 0.33f;
                        DrawHand(1, 3);
                    }
                    break;
                case 37:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                        Draw_Help_element("Move_Thief_Pig");
                        message = "Collect Turtle by#using Rocket or#Bomb two times!";
                        xHelp = 20;
                        yHelp = 20;
                        help_box_scale = 0.8f;
                        help_text_scale = 0.35f;
                    }
                    break;
                case 38:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                        // DrawUpperLayer is called on every item in _list_of_fixed_items.
                        for (int i = 0; i < _list_of_fixed_items.Count; ++i)
                        {
                            _list_of_fixed_items[i].DrawUpperLayer(spriteBatch);
                        }
                        message = "Watch out! The Spider#generates web and it#can not be cleared!";
                        xHelp = 20;
                        yHelp = 40;
                        help_box_scale = 0.9f;
                        help_text_scale = 0.35f;
                    }
                    break;
                case 39:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                        // Draw_Help_Fixed_Items is the form used for fixed items. Cases 41, 43,
                        // 47, 48 and 52 call it with other names.
                        Draw_Help_Fixed_Items("Fixed_Toaster");
                        message = "Make matches next#to the Carrot Field#to collect Carrots!";
                        xHelp = 40;
                        yHelp = 20;
                        help_box_scale = 0.9f;
                        help_text_scale = 0.35f;
                    }
                    break;
                case 40:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                        // Six separate names are drawn one by one, each over the dark layer.
                        Draw_Help_element("Move_Jar1");
                        Draw_Help_element("Move_Jar2");
                        Draw_Help_element("Move_Jar3");
                        Draw_Help_element("Move_Jar4");
                        Draw_Help_element("Move_Jar5");
                        Draw_Help_element("Move_Jar6");
                        message = "Make a color match#next to Jelly Fish#to collect it!";
                        xHelp = 30;
                        yHelp = 30;
                        help_box_scale = 0.8f;
                        help_text_scale = 0.35f;
                    }
                    break;
                case 41:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                        Draw_Help_Fixed_Items("Fixed_Canon_One");
                        message = "Make 3 matches#next to the#Acorn-Generator#to create Acorns!";
                        xHelp = 40;
                        yHelp = 100;
                        help_box_scale = 0.9f;
                        help_text_scale = 0.35f;

                    }
                    break;
                case 42:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                        Draw_Help_element("Move_Pumpkin_One");
                        message = "Make 3 matches next#to the Shell to#collect the Pearl!";
                        xHelp = 20;
                        yHelp = 20;
                        help_box_scale = 0.9f;
                        help_text_scale = 0.35f;
                    }
                    break;
                case 43:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                        Draw_Help_Fixed_Items("Fixed_Washer_One");
                        message = "Make 3 matches#next to a Washer#to generate#Bubbles!";
                        xHelp = 20;
                        yHelp = 60;
                        help_box_scale = 0.9f;
                        help_text_scale = 0.35f;
                    }
                    break;
                case 44:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                        for (int i = 0; i < _listOfBowling.Count; ++i)
                        {
                            _listOfBowling[i].Draw(spriteBatch);
                        }

                        message = "Make a color match#next to Bowling Pins#to knock them down!";
                        xHelp = 20;
                        yHelp = 120;
                        help_box_scale = 1.0f;
                        help_text_scale = 0.33f;
                    }
                    break;
                case 45:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                        Draw_Help_element("Fixed_Metal");
                        Draw_Help_element("Move_Bomb_Blast");
                        Draw_Help_element("Move_Vertical_Blast");
                        message = "This Stone can#be cleared with#Rocket or Bomb!";
                        xHelp = 40;
                        yHelp = 90;
                        help_box_scale = 0.8f;
                        help_text_scale = 0.35f;
                    }
                    break;
                case 46:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                        Draw_Help_element("Move_Ufo_One");
                        message = "Match cubes next to#Lamps twice in a#row to collect them!";
                        xHelp = 40;
                        yHelp = 40;
                        help_box_scale = 0.85f;
                        help_text_scale = 0.35f;
                    }
                    break;
                case 47:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                        Draw_Help_Fixed_Items("Fixed_Carton_One");
                        message = "Make 3 matches#next to an Egg#Maker to generate#Easter eggs!";
                        xHelp = 40;
                        yHelp = 80;
                        help_box_scale = 0.9f;
                        help_text_scale = 0.33f;
                    }
                    break;
                case 48:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                        // Two fixed-item names are drawn, one after the other.
                        Draw_Help_Fixed_Items("Fixed_Toaster1");
                        Draw_Help_Fixed_Items("Fixed_Toaster2");
                        message = "Make a color match#next to jar to#collect the dolphins!";
                        xHelp = 20;
                        yHelp = 55;
                        help_box_scale = 1.0f;
                        help_text_scale = 0.33f;
                    }
                    break;
                case 49:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                        Draw_Help_element("Move_Crab");
                        message = "Butterfly swaps with a#cube on every move.#It can be cleared#with Rocket or Bomb!";
                        xHelp = 10;
                        yHelp = 120;
                        // 1.05 is the largest panel scale in the switch. It holds four lines at
                        // text scale 0.33.
                        help_box_scale = 1.05f;
                        help_text_scale = 0.33f;
                    }
                    break;
                case 50:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                        // Every item in _listOfStack draws itself over the dark layer.
                        for (int i = 0; i < _listOfStack.Count; ++i)
                        {
                            _listOfStack[i].Draw(spriteBatch);
                        }

                        message = "Make a color match#with the topmost#ring next to#the Stacker toys!";
                        xHelp = 20;
                        yHelp = 150;
                        help_box_scale = 1.0f;
                        help_text_scale = 0.33f;
                    }
                    break;
                case 51:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                        Draw_Help_element("Move_Soap");
                        message = "Clear Soap with#Rocket or Bomb#to create Bubbles!";
                        xHelp = 40;
                        yHelp = 180;
                        help_box_scale = 0.9f;
                        help_text_scale = 0.33f;
                    }
                    break;
                case 52:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                        Draw_Help_Fixed_Items("Fixed_LaunchPad_One");
                        message = "Make 3 matches#next to a Launch-#Pad to launch#Rocket Toy!";
                        xHelp = 40;
                        yHelp = 150;
                        help_box_scale = 0.9f;
                        help_text_scale = 0.33f;
                    }
                    break;
                case 53:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                        Draw_Help_Contains_String("Fly");
                        message = "Make 2 color#matches next to#a box to break it!";
                        xHelp = 20;
                        yHelp = 60;
                        help_box_scale = 1.0f;
                        help_text_scale = 0.35f;
                    }
                    break;
                case 54:
                    {
                        spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);

                        Draw_Help_Contains_String("Teddy");
                        message = "Put Teddy Bear#in the box#to collect it!";
                        xHelp = 40;
                        yHelp = 80;
                        help_box_scale = 0.8f;
                        help_text_scale = 0.33f;
                    }
                    break;
            }
            // w and h are the text area, 280 by 148 scaled, and are separate from the grey box
            // size. At a scale of 0.85 they are truncated to 238 by 125.
            int w = (int)(280 * help_box_scale);
            int h = (int)(148 * help_box_scale);

            // The grey box size is the SpriteArray[5] texture's own size times help_box_scale,
            // truncated to whole pixels.
            int w_greyBox = (int)((SpriteArray[5].Width) * help_box_scale);
            int h_greyBox = (int)((SpriteArray[5].Height) * help_box_scale);

            // The line height is the scaled height of "W" plus 10% spacing. The same value sets
            // the line spacing and the total block height used to centre the text vertically.
            float text_height = help_text_scale * NEW_FONT.MeasureString("W").Height * 1.1f;
            // Moves the text area 112 pixels right of xHelp at full scale, or 95.2 at 0.85, so the
            // text is centred in that shifted area rather than across the whole box.
            float delta_x = 112 * help_box_scale;
            // delta_y is zero, so the text area's top is the box top at yHelp + 70.
            float delta_y = 0 * help_box_scale;

            // Drawn 70 pixels below yHelp. The text, the continue button and its hit box in Update
            // use the same 70, so they must change together.
            spriteBatch.Draw(SpriteArray[5], new Rectangle(xHelp, yHelp + 70, w_greyBox, h_greyBox), Color.White);
            // '#' marks line breaks in every message. A message with no '#' gives one line, and an
            // empty message gives one empty line.
            String[] message_array = message.Split('#');
            // Each line is centred on its own. For example, at box scale 0.85 with xHelp 80, a
            // line that measures 100 pixels after text scaling starts at 80 + 95.2 + (238 - 100)/2
            // = 244.2.
            for (index = 0; index < message_array.Length; ++index)
            {
                // Vertically, at yHelp 40 with h 125, three lines and a 20-pixel line height, the
                // first line sits at 70 + 40 + (125 - 60)/2 = 142.5, and the next two at 162.5 and
                // 182.5.
                spriteBatch.DrawString(NEW_FONT, message_array[index],
                new Vector2(xHelp + delta_x + (w - help_text_scale * NEW_FONT.MeasureString(message_array[index]).Width) / 2,
                            70 + yHelp + delta_y + (h - message_array.Length * text_height) / 2 + index * text_height),
                Color.White, 0.0f, new Vector2(0, 0), help_text_scale, SpriteEffects.None, 0.0f);

            }
            // The continue button is placed at the box's right edge, with its vertical centre on
            // the box's bottom edge.
            spriteBatch.Draw(_assets[25], new Vector2(xHelp + w_greyBox - _assets[25].Width, yHelp + 70 + h_greyBox - _assets[25].Height / 2),
                                    Color.White);
            // The label is centred across the button's width at scale 0.35, and its top is 13
            // pixels below the button's top edge.
            spriteBatch.DrawString(NEW_FONT, "CONTINUE", new Vector2(xHelp + w_greyBox - _assets[25].Width + (_assets[25].Width - 0.35f * NEW_FONT.MeasureString("CONTINUE").Width) / 2, yHelp + 70 + h_greyBox - _assets[25].Height / 2 + 13),
                Color.White, 0.0f, new Vector2(0, 0), 0.35f, SpriteEffects.None, 0.0f);
        }
    }
}
