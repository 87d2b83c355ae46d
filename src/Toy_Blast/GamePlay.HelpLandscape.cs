/*
 * Draws one page of the landscape tutorial over the board for the step in helpTextNumber. The
 * switch does the step-specific part. Most steps dim the screen with a black overlay, then redraw
 * chosen cells, special pieces or obstacle objects on top so they stay bright, and add an eye
 * highlight and a hand pointer. Each step also sets help_text and the hint box fields xHelp, yHelp
 * and help_box_scale. After the switch, shared code reads those fields to draw the hint box, its
 * '#'-separated lines and a Continue button. Everything goes through spriteBatch, so the caller
 * must already have begun that batch.
 */
#region Using Statements

using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using MonoGame.Extended.BitmapFonts;
using MonoGame.Extended.ViewportAdapters;
using TweenEngine;
using Shared; 

#endregion Using Statements

namespace Toy_Blast
{
    sealed partial class GamePlay: GameScreen
    {
        #region help_tutorial_methods

        /// <summary>
        /// Draws one landscape tutorial step, chosen by helpTextNumber. Each case draws its own
        /// overlay and highlights and sets help_text, xHelp, yHelp and help_box_scale. The hint
        /// box, text and Continue button after the switch are shared by every case.
        /// </summary>
        private void DrawHelpLandscape()
        {
            // Every case below assigns help_text, so this empty start value only survives when
            // helpTextNumber matches no case.
            String help_text="";
            // Reset on every call so the scale of 1 applies when no case sets one.
            help_box_scale = 1;
            // j picks the toolbar slot in the booster steps and is reused as the line index after
            // the switch.
            int j = 0;
            // Only steps 4, 6 and 8 assign help_row and help_col, through out arguments, and only
            // those steps read them. In every other step they stay -1 and are unused.
            int help_row = -1;
            // Read together with help_row as a board column. The -1 set here is replaced before
            // any read.
            int help_col = -1;
            // A value with no case draws no overlay or highlight, but the box is still drawn. It
            // uses scale 1 and whatever xHelp and yHelp were left from before, since those fields
            // are not reset here.
            switch (helpTextNumber)
            {
                // Steps 1 and 2 draw no dimming overlay; only the eye marks the area.
                case 1: 


                    // In every case that calls DrawEye, eyeScale is set just before the call. Keep
                    // that order when adding steps.
                    this.eyeScale = new Vector2(5.7f, 1.3f);
                    // The eye uses the same row and column pair that DrawHand gets below, so the
                    // pointer sits inside the highlighted area.
                    DrawEye(1, 5);
                    // The '#' marks split this into three lines, which the shared code after the
                    // switch stacks 25 px apart inside the box.
                    help_text = "Tap on group of 2 or#more cubes to collect#them";
                    // xHelp and yHelp are the top-left corner of the hint box in screen pixels, as
                    // the Rectangle after the switch shows. Here the box starts at (30, 210).
                    xHelp = 30;
                    yHelp = 210;
                    // At .85 the box shrinks, and with it the text centring and the Continue
                    // button position, since all of them are derived from help_w and help_h.
                    help_box_scale = .85f;
                    // Step 1 has no overlay, so the hand is simply drawn over the normal board.
                    DrawHand(1, 5);
                    break;
                // Step 2 draws only a highlight, with no hand pointer and no dimming.
                case 2: 
                    help_text = "Collect required cubes to#finish the level";
                    xHelp = 180;
                    yHelp = 160;
                    // Set to 1 again here, so this case does not rely on the reset at the top.
                    help_box_scale = 1f;
                    // This eye is placed at a fixed screen point, not at a board cell.
                    eyePosition = new Vector2(86, 240);
                    // At 3.2 by 2 the highlight is wider than it is tall, and it is tied to the
                    // point (86, 240) rather than to the board geometry.
                    eyeScale = new Vector2(3.200002f, 2f);
                    // The origin is the sprite centre, so eyePosition is the centre of the
                    // highlight and eyeScale stretches around that point.
                    spriteBatch.Draw(SpriteArray[3], eyePosition, null, Color.White, 0, new Vector2(SpriteArray[3].Width / 2, SpriteArray[3].Height / 2), eyeScale, SpriteEffects.None, 0);
                    break;
                // Step 3 is the first to dim the screen. Steps 1, 2, 15, 18, 21, 24 and 25 draw no
                // overlay.
                case 3: 
                    // The dim overlay is drawn before the highlighted pieces. Anything drawn after
                    // it stays bright and anything drawn before it is darkened, so moving a
                    // DrawGems call above this line hides that highlight.
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height),Color.Black*0.5f);
                    // The five redrawn cells are row 3, columns 2 to 4, and row 2, columns 3 and
                    // 4, matching the five-cube match the text asks for. Each call takes a row and
                    // then a column, as the loop in step 16 passes them.
                    DrawGems(3, 2);
                    DrawGems(3, 3);
                    DrawGems(3, 4);
                    DrawGems(2, 3);
                    DrawGems(2, 4);
                    eyeScale = new Vector2(4.6f, 2.7f);
                    // DrawEye gets (3, 3), a cell inside that group, and the 4.6 by 2.7 stretch
                    // set just above widens the highlight across it.
                    DrawEye(3, 3);
                    help_text = "Try matching 5 cubes#to see what happens";
                    xHelp = 10;
                    yHelp = 70;
                    help_box_scale = .85f;
                    // The hand points at the same cell the eye was given.
                    DrawHand(3, 3);
                    break;
                case 4: 
                    // With the overlay at 0.5, board content drawn earlier is darkened by about
                    // half. Later steps such as 10 use 0.75 for a darker backdrop.
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height),Color.Black*0.5f);
                    // The out values are a board row and a column. The eye position below uses
                    // the column for the horizontal offset and the row for the vertical one.
                    Draw_Help_element("Move_Horizontal_Blast",out help_row,out help_col);
                    // An out argument is always assigned by the callee, so the -1 set at the top
                    // of the method never reaches this test. Only a -1 written by
                    // Draw_Help_element sends the lookup on to the vertical rocket.
                    if (help_row == -1)
                    {
                        // The vertical rocket is looked up only after the horizontal lookup
                        // reports -1, and its results overwrite help_row and help_col.
                        Draw_Help_element("Move_Vertical_Blast", out help_row, out help_col);
                    }                    
                    // This is the centre of the cell at help_row, help_col. For example, with leftGap
                    // 100, imageWidth 60 and help_col 2, the horizontal position is 100 + 2*60 + 30 = 250
                    // px.
                    eyePosition = new Vector2(leftGap + help_col * imageWidth + imageWidth / 2, upperGap + help_row * imageHeight + imageHeight / 2);
                    // Steps 4, 6 and 8 all use this same 2.7 by 2.6 stretch for their single
                    // special piece.
                    eyeScale = new Vector2(2.700002f, 2.6f);
                    // Drawn with SpriteArray[3], the same texture and centre origin used for the
                    // eye in steps 2 and 15.
                    spriteBatch.Draw(SpriteArray[3], eyePosition, null, Color.White, 0, new Vector2(SpriteArray[3].Width / 2, SpriteArray[3].Height / 2), eyeScale, SpriteEffects.None, 0);
                    help_text = "Great! Now click the Rocket#to see what it does!";
                    xHelp = 10;
                    yHelp = 70;
                    help_box_scale = .9f;
                    // The hand is placed at the found cell, so it follows wherever the rocket lies
                    // on the board.
                    DrawHand(help_row, help_col);
                    break;
                case 5: 
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height),Color.Black*0.5f);
                    // Seven cells are redrawn: rows 3 and 2 across columns 2 to 4, plus row 1,
                    // column 3. This matches the seven-cube match in the text.
                    DrawGems(3, 2);
                    DrawGems(3, 3);
                    DrawGems(3, 4);
                    DrawGems(2, 2);
                    DrawGems(2, 3);
                    DrawGems(2, 4);
                    DrawGems(1, 3);
                    eyeScale = new Vector2(5f, 4.699998f);
                    // DrawEye gets (2, 3), the middle of that shape, and the hand uses the same
                    // cell.
                    DrawEye(2, 3);
                    help_text = "Now click a match#of 7 cubes";
                    xHelp = 20;
                    yHelp = 100;
                    help_box_scale = .75f;
                    DrawHand(2, 3);
                    break;
                case 6: 
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height),Color.Black*0.5f);
                    // Unlike step 4 there is no fallback lookup, so help_row and help_col are used
                    // exactly as Draw_Help_element returns them.
                    Draw_Help_element("Move_Bomb_Blast",out help_row, out help_col);
                    // Same cell-centre formula as in step 4.
                    eyePosition = new Vector2(leftGap + help_col * imageWidth + imageWidth / 2, upperGap + help_row * imageHeight + imageHeight / 2);
                    eyeScale = new Vector2(2.700002f, 2.6f);
                    spriteBatch.Draw(SpriteArray[3], eyePosition, null, Color.White, 0, new Vector2(SpriteArray[3].Width / 2, SpriteArray[3].Height / 2), eyeScale, SpriteEffects.None, 0);
                    help_text = "Excellent! Click the BOMB#to clear its neighbours!";
                    xHelp = 10;
                    yHelp = 90;
                    help_box_scale = .9f;
                    // The hand goes on the bomb's cell, found by the lookup above.
                    DrawHand(help_row, help_col);
                    break;
                case 7: 
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height),Color.Black*0.5f);
                    // A 3 by 3 block, rows 2 to 4 and columns 3 to 5, gives the nine cubes named
                    // in the text.
                    DrawGems(4, 3);
                    DrawGems(4, 4);
                    DrawGems(4, 5);
                    DrawGems(3, 3);
                    DrawGems(3, 4);
                    DrawGems(3, 5);
                    DrawGems(2, 3);
                    DrawGems(2, 4);
                    DrawGems(2, 5);
                    eyeScale = new Vector2(4.6f, 6.099997f);
                    // The centre cell (3, 4) of that block is given to both the eye and the hand.
                    DrawEye(3, 4);
                    help_text = "Match 9 cubes to create#a very special item!";
                    xHelp = 5;
                    yHelp = 80;
                    help_box_scale = .82f;
                    DrawHand(3, 4);
                    break;
                case 8: 
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height),Color.Black*0.5f);
                    // This is the third special-piece step. The lookup, eye stretch and hand
                    // placement are the same as in steps 4 and 6; only the piece name and the box
                    // differ.
                    Draw_Help_element("Move_Color_Blast_2", out help_row, out help_col);
                    eyePosition = new Vector2(leftGap + help_col * imageWidth + imageWidth / 2, upperGap + help_row * imageHeight + imageHeight / 2);
                    eyeScale = new Vector2(2.700002f, 2.6f);
                    spriteBatch.Draw(SpriteArray[3], eyePosition, null, Color.White, 0, new Vector2(SpriteArray[3].Width / 2, SpriteArray[3].Height / 2), eyeScale, SpriteEffects.None, 0);
                    help_text = "Amazing! Click the Color#Cube to collect every#cubes of that color!";
                    xHelp = 10;
                    yHelp = 80;
                    help_box_scale = .9f;
                    DrawHand(help_row, help_col);
                    break;
                case 9: 
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height),Color.Black*0.5f);
                    // These calls pass no out arguments, so nothing later in this step depends on
                    // where the pieces are found.
                    Draw_Help_element("Move_Horizontal_Blast");
                    // Both special pieces are drawn above the overlay. The eye and hand then use
                    // the fixed cell at row 4, column 5.
                    Draw_Help_element("Move_Bomb_Blast");
                    eyeScale = new Vector2(3.700001f, 1.6f);
                    DrawEye(4, 5);
                    help_text = "Click 2 special items to#make a special effect";
                    xHelp = 40;
                    yHelp = 100;
                    help_box_scale = .83f;
                    DrawHand(4, 5);
                    break;
                case 10: 
                    // Step 10 uses a 0.75 overlay, darker than the earlier steps, and has no eye
                    // or hand. Only the two items drawn next stay bright.
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height),Color.Black*0.75f);
                    Draw_Help_element("Move_Toy_One");
                    Draw_Help_element("Move_Toy_Two");
                    help_text = "Bring the pets to the#ground to collect them";
                    xHelp = 200;
                    yHelp = 200;
                    help_box_scale = .9f;
                    break;
                case 11:
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height),Color.Black*0.75f);
                    // j = 0 selects the first toolbar slot, at y 48.
                    j = 0;
                    // Booster slot j sits at x 705, y 88 + j*77 - 40, so j from 0 to 4 gives 48,
                    // 125, 202, 279 and 356. Its icon is _assets[14 + j], so slots 0 to 4 need
                    // icons at indices 14 to 18.
                    spriteBatch.Draw(SpriteArray[18], new Vector2(705, 88 + j * 77 - 40), null, Color.White, 0f, new Vector2(SpriteArray[18].Width/2, SpriteArray[18].Height/2), 0.6f, SpriteEffects.None, 0f);
                    // Slot 0 uses _assets[14]. The SpriteArray[18] frame is drawn first at 0.6, so
                    // the 0.5 icon lands on top of it.
                    spriteBatch.Draw(_assets[14 + j], new Vector2(705, 88 + j * 77 - 40), null, Color.White, 0f, new Vector2(_assets[14 + j].Width / 2, _assets[14 + j].Height / 2), 0.5f, SpriteEffects.None, 0f);
                    help_text = "Click here to select#the Hammer!";
                    // Booster steps 11, 14, 17, 20 and 23 all put the box at x 325 and raise yHelp
                    // with the slot (50, 80, 150, 215, 290), so the box moves down the screen
                    // along with the slot.
                    xHelp = 325;
                    yHelp = 50;
                    help_box_scale = 0.8f;
                    // The hand uses the same point as the slot so it lands on the icon. Keep the
                    // two formulas in step if the toolbar moves.
                    _hand_spine.Draw(spriteBatch, 705, 88 + j * 77 - 40);
                    break;
                case 12:
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height),Color.Black*0.5f);
                    // Step 12 lifts the single cell at row 4, column 4, and the eye and hand both
                    // get that cell.
                    DrawGems(4, 4); 
                    help_text = "Click this cube to#blast it";
                    eyeScale = new Vector2(3f, 3f);
                    DrawEye(4, 4);
                    xHelp = 20;
                    yHelp = 120;
                    help_box_scale = .8f;
                    DrawHand(4, 4);
                    break;
                case 13:
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height),Color.Black*0.5f);
                    // Three cells along row 4, columns 3 to 5, are lifted. DrawEye gets the middle
                    // one, (4, 4), stretched 5 wide by 1.5 high.
                    DrawGems(4, 3); 
                    DrawGems(4, 4); 
                    DrawGems(4, 5); 
                    eyeScale = new Vector2(5f, 1.5f);
                    DrawEye(4, 4);
                    // The element is drawn after the eye, so where they overlap it appears above
                    // the highlight.
                    Draw_Help_element("Move_Beach");
                    help_text = "Make a match next to an#acron to collect it";
                    xHelp = 200;
                    yHelp = 80;
                    help_box_scale = .9f;
                    DrawHand(4, 4);
                    break;
                case 14:
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height),Color.Black*0.75f);
                    // j = 1 is the second slot, at y 125, with icon _assets[15].
                    j = 1;
                    // As in step 11, the frame goes first at 0.6, then the 0.5 icon over it.
                    spriteBatch.Draw(SpriteArray[18], new Vector2(705, 88 + j * 77 - 40), null, Color.White, 0f, new Vector2(SpriteArray[18].Width/2, SpriteArray[18].Height/2), 0.6f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(_assets[14 + j], new Vector2(705, 88 + j * 77 - 40), null, Color.White, 0f, new Vector2(_assets[14 + j].Width / 2, _assets[14 + j].Height / 2), 0.5f, SpriteEffects.None, 0f);

                    help_text = "Click here to select#the Rocket tool!";
                    // yHelp 80 lowers the box to follow slot 1.
                    xHelp = 325;
                    yHelp = 80;
                    help_box_scale = 0.8f;
                    // The hand goes on slot 1, at the same point as its icon.
                    _hand_spine.Draw(spriteBatch, 705, 88 + j * 77 - 40);
                    break;
                case 15: 
                    // The eye is fixed at screen x 400 and stretched 24.1 times wide so it spans
                    // row 4. The hand is then drawn at its centre.
                    eyePosition = new Vector2(400, upperGap + 4 * imageHeight + imageHeight / 2);
                    // Step 15 has no overlay, so only this eye and the hand mark the row.
                    eyeScale = new Vector2(24.10006f, 1.3f);
                    spriteBatch.Draw(SpriteArray[3], eyePosition, null, Color.White, 0, new Vector2(SpriteArray[3].Width / 2, SpriteArray[3].Height / 2), eyeScale, SpriteEffects.None, 0);
                    help_text = "Click here to clear#elements of this row";
                    xHelp = 200;
                    yHelp = 80;
                    help_box_scale = 1f;
                    _hand_spine.Draw(spriteBatch, eyePosition.X, eyePosition.Y);
                    break;
                case 16: 
                    // Step 16 dims the screen at 0.75 and then walks the whole board, so every
                    // bubbled cell that holds a piece is lifted above the overlay.
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height),Color.Black*0.75f);
                    // Rows are walked from bottom to top, so upper rows are drawn later and
                    // overlap the rows below. Cells holding "None" are skipped even when flagged.
                    for (int k = rows - 1; k >= 0; k--)
                    {
                        // kk walks the columns left to right within each row.
                        for (int kk = 0; kk < cols; kk++)
                        {
                            // A cell is highlighted only if it holds a piece and its bubble flag
                            // is set.
                            if (_matrix[k, kk] != "None" && _Bubble_matrix[k, kk])
                            {
                                // The gem is redrawn first and the bubble goes over it. The
                                // bubble's centre uses the same cell-centre formula as the eye in
                                // step 4.
                                DrawGems(k, kk);
                                // The bubble is drawn at the cell centre after the gem so it
                                // covers it. Its source, angle, centre and scale come from the
                                // "Bubble" mapping.
                                spriteBatch.Draw(_assets[_image_mapping_data["Bubble"].texture_index], new Vector2(leftGap + kk * imageWidth + imageWidth / 2, upperGap + k * imageHeight + imageHeight / 2),
                                             _sprites[_image_mapping_data["Bubble"].image_name]._source, Color.White, _sprites[_image_mapping_data["Bubble"].image_name].angle, _sprites[_image_mapping_data["Bubble"].image_name].center, _image_mapping_data["Bubble"].scale, SpriteEffects.None, 0f);

                            }


                        }
                    }
                    help_text = "Make a match on the#Bubble to clear it";
                    xHelp = 10;
                    yHelp = 80;
                    help_box_scale = 0.8f;
                    // The hand points at the fixed cell at row 2, column 3, not at a cell found by
                    // the loop above.
                    DrawHand(2, 3);
                    break;
                case 17:
                    // Step 17 repeats the booster pattern of steps 11 and 14.
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                    // j = 2 gives y 202 and icon _assets[16].
                    j = 2;
                    spriteBatch.Draw(SpriteArray[18], new Vector2(705, 88 + j * 77 - 40), null, Color.White, 0f, new Vector2(SpriteArray[18].Width / 2, SpriteArray[18].Height / 2), 0.6f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(_assets[14 + j], new Vector2(705, 88 + j * 77 - 40), null, Color.White, 0f, new Vector2(_assets[14 + j].Width / 2, _assets[14 + j].Height / 2), 0.5f, SpriteEffects.None, 0f);

                    help_text = "Click here to select#the Cross Rocket!";
                    xHelp = 325;
                    yHelp = 150;
                    help_box_scale = 0.8f;
                    _hand_spine.Draw(spriteBatch, 705, 88 + j * 77 - 40);
                    break;
                case 18:
                    // Step 18 draws no overlay. The 1.7 by 1.7 eye and the hand both get cell (4,
                    // 4) and are the only marks.
                    eyeScale = new Vector2(1.7f, 1.7f);
                    DrawEye(4, 4);
                    help_text = "Click here to clear#elements of this row#and column";
                    xHelp = 10;
                    yHelp = 80;
                    help_box_scale = .9f;
                    DrawHand(4, 4);
                    break;
                case 19:
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                    // Row 3, columns 1 to 3, is lifted above the overlay, and the hand goes on the
                    // middle cell, (3, 2).
                    DrawGems(3, 1);
                    DrawGems(3, 2);
                    DrawGems(3, 3);
                    // The Fixed_Brick element is drawn after the three cells, so it sits above
                    // them where they overlap.
                    Draw_Help_element("Fixed_Brick");
                    help_text = "Make a match next to#chocolate to collect it";
                    xHelp = 200;
                    yHelp = 50;
                    help_box_scale = .8f;
                    DrawHand(3,2);
                    break;
                case 20:
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height),Color.Black*0.75f);
                    // j = 3 gives y 279 and icon _assets[17].
                    j = 3;
                    spriteBatch.Draw(SpriteArray[18], new Vector2(705, 88 + j * 77 - 40), null, Color.White, 0f, new Vector2(SpriteArray[18].Width/2, SpriteArray[18].Height/2), 0.6f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(_assets[14 + j], new Vector2(705, 88 + j * 77 - 40), null, Color.White, 0f, new Vector2(_assets[14 + j].Width / 2, _assets[14 + j].Height / 2), 0.5f, SpriteEffects.None, 0f);
                    help_text = "Click here to select#the Ring!";
                    xHelp = 325;
                    yHelp = 215;
                    help_box_scale = 0.8f;
                    _hand_spine.Draw(spriteBatch, 705, 88 + j * 77 - 40);
                    break;
                // Step 21 has no overlay, and the eye and hand share cell (3, 4).
                case 21:
                    eyeScale = new Vector2(2f, 2f);
                    DrawEye(3, 4);
                    help_text = "Click this cube to collect#or remove all same#color cubes";
                    xHelp = 10;
                    yHelp = 140;
                    help_box_scale = .85f;
                    DrawHand(3, 4);
                    break;
                case 22:
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height),Color.Black*0.75f);
                    // Same bottom-to-top walk as the bubble step, but it tests for a cage instead
                    // of a bubble flag.
                    for (int k = rows - 1; k >= 0; k--)
                    {
                        for (int kk = 0; kk < cols; kk++)
                        {
                            // A cell is highlighted only if it holds a piece and CheckForCage
                            // reports a cage there.
                            if (_matrix[k, kk] != "None" && CheckForCage(k, kk))
                            {
                                // The gem is drawn first, then the cage on top of it at the cell
                                // centre.
                                DrawGems(k, kk);
                                // The cage scale is non-uniform, 0.7475 wide by 0.975 high, and is
                                // multiplied by scale_for_orientation like the rest of the board.
                                spriteBatch.Draw(_assets[_image_mapping_data["Cage"].texture_index], new Vector2(leftGap + kk * imageWidth + imageWidth / 2, upperGap + k * imageHeight + imageHeight / 2),
                                             _sprites[_image_mapping_data["Cage"].image_name]._source, Color.White, _sprites[_image_mapping_data["Cage"].image_name].angle, _sprites[_image_mapping_data["Cage"].image_name].center, new Vector2(0.74749994f * scale_for_orientation, 0.97499996f * scale_for_orientation), SpriteEffects.None, 0f);

                            }


                        }
                    }
                    // These two cells are drawn after the cage loop, so they appear above anything
                    // the loop drew there, whether caged or not.
                    DrawGems(1, 0);
                    // Row 0 is drawn after row 1, matching the loop's order in which upper rows
                    // overlap lower ones.
                    DrawGems(0, 0);
                    help_text = "Make a color match next#to a Cage to break it";
                    xHelp = 220;
                    yHelp = 220;
                    help_box_scale = 0.85f;
                    // The hand points at (1, 0), the lower of the two cells.
                    DrawHand(1, 0);
                    break;
                case 23:
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                    // j = 4, the last slot, gives y 356 and icon _assets[18].
                    j = 4;
                    spriteBatch.Draw(SpriteArray[18], new Vector2(705, 88 + j * 77 - 40), null, Color.White, 0f, new Vector2(SpriteArray[18].Width / 2, SpriteArray[18].Height / 2), 0.6f, SpriteEffects.None, 0f);
                    // This icon is drawn at 0.6, while the other slot icons use 0.5.
                    spriteBatch.Draw(_assets[14 + j], new Vector2(705, 88 + j * 77 - 40), null, Color.White, 0f, new Vector2(_assets[14 + j].Width / 2, _assets[14 + j].Height / 2), 0.6f, SpriteEffects.None, 0f);

                    help_text = "Click here to select#the paint brush!";
                    xHelp = 325;
                    yHelp = 290;
                    help_box_scale = 0.8f;
                    _hand_spine.Draw(spriteBatch, 705, 88 + j * 77 - 40);
                    break;
                case 24:
                    // Step 24 has no overlay. A 3 by 3 eye and the hand both get cell (4, 4), the
                    // same cell as step 12.
                    eyeScale = new Vector2(3f, 3f);
                    DrawEye(4, 4);
                    help_text = "Click this cube to#change its color";
                    xHelp = 40;
                    yHelp = 220;
                    help_box_scale = .8f;
                    DrawHand(4, 4);
                    break;
                case 25:
                    // This step draws no overlay or highlight; only the hint box is shown.
                    help_text = "Choose a color here to#change cube's color";
                    // At x 440 the box sits further right than in any other step.
                    xHelp = 440;
                    yHelp = 220;
                    help_box_scale = .8f;
                    break;
                case 26:
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                    // Only the ice element is lifted above the 0.75 overlay, and there is no eye
                    // or hand.
                    Draw_Help_element("Fixed_Ice");
                    help_text = "Watch out for the ice.#If you don't clear it,#the ice will expand.";
                    xHelp = 200;
                    yHelp = 150;
                    help_box_scale = .9f;
                    break;
                case 27:
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                    // The four numbered brick blocks are each drawn in turn above the overlay.
                    Draw_Help_element("Fixed_Brick_Block1");
                    Draw_Help_element("Fixed_Brick_Block2");
                    Draw_Help_element("Fixed_Brick_Block3");
                    Draw_Help_element("Fixed_Brick_Block4");
                    help_text = "Make a color match next#to a Colored waffle#to collect it.";
                    xHelp = 200;
                    yHelp = 80;
                    help_box_scale = .9f;
                    break;
                case 28:
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                    // Four separate fixed cells, (1, 4), (4, 1), (4, 4) and (4, 7), are lifted
                    // above the overlay with no hand. They are not looked up on the board.
                    DrawGems(1, 4);
                    DrawGems(4, 1);
                    DrawGems(4, 4);
                    DrawGems(4, 7);
                    help_text = "Clear the bomb before#it explodes.";
                    xHelp = 220;
                    yHelp = 320;
                    help_box_scale = .8f;
                    break;
                case 29:
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                    // This is a single-element step with no eye or hand; only the element and the
                    // box are bright.
                    Draw_Help_element("Move_Pig_Bank");
                    help_text = "Piggy Bank can be cleared#with Rocket or Bomb";
                    xHelp = 220;
                    yHelp = 280;
                    help_box_scale = .9f;
                    break;
                case 30:
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                    // Each rotor draws itself after the overlay, so every rotor in the list stays
                    // bright.
                    for (int k = 0; k < _listOfRotor.Count; k++)
                    {
                        _listOfRotor[k].Draw(spriteBatch);
                    }
                    help_text = "Match all colors next to#the Flower to collect it!";
                    xHelp = 20;
                    yHelp = 140;
                    help_box_scale = .85f;
                    break;
                case 31:
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                    // Whatever Draw_Help_Contains_String draws for "Hat" comes after the overlay,
                    // so it is not dimmed. Steps 32, 53 and 54 make the same call with other
                    // strings.
                    Draw_Help_Contains_String("Hat");
                    help_text = "Match same color next to#a Magic Bag to see#what's inside!";
                    xHelp = 220;
                    yHelp = 70;
                    help_box_scale = .9f;
                    break;
                case 32:
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                    Draw_Help_Contains_String("Crystal");
                    help_text = "The Crystal cube changes#color after every move#you make!";
                    xHelp = 220;
                    yHelp = 70;
                    help_box_scale = .9f;
                    break;
                case 33:
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                    Draw_Help_element("Move_Easter_Egg");
                    help_text = "Make 2 matches next to#the Egg to collect#the chicken!";
                    xHelp = 220;
                    yHelp = 70;
                    help_box_scale = .9f;
                    break;
                case 34:
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                    // Each bowling object draws itself after the overlay. Step 44 uses the same
                    // loop with a different box position.
                    for (int k = 0; k < _listOfBowling.Count; k++)
                    {
                        _listOfBowling[k].Draw(spriteBatch);
                    }

                    help_text = "Make matches next#to Bowling pins to#knock them down!";
                    xHelp = 20;
                    yHelp = 70;
                    help_box_scale = .85f;
                    break;
                case 35:
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                    // Two cells in column 3, rows 0 and 1, are lifted, and the hand points at the
                    // lower one.
                    DrawGems(0, 3);
                    DrawGems(1, 3);
                    help_text = "Match 2 containers#together to open it!";
                    xHelp = 220;
                    yHelp = 250;
                    help_box_scale = .8f;
                    DrawHand(1, 3);
                    break;
                case 36:
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                    // Two neighbouring cells in row 1, columns 3 and 4, are lifted, with the hand
                    // on column 3.
                    DrawGems(1, 3);
                    DrawGems(1, 4);
                    help_text = "Match 2 open containers#to collect the fish!";
                    xHelp = 220;
                    yHelp = 250;
                    help_box_scale = .9f;
                    DrawHand(1, 3);
                    break;
                case 37:
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                    Draw_Help_element("Move_Thief_Pig");
                    help_text = "Clear the Sneaky Piggy by#using Rocket or Bomb#two times!";
                    xHelp = 220;
                    yHelp = 300;
                    help_box_scale = .9f;
                    break;
                case 38:
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                    Draw_Help_element("Fixed_Igloo");
                    help_text = "Watch out! The Igloo#generates ice and it#can not be cleared!";
                    xHelp = 220;
                    yHelp = 280;
                    help_box_scale = .9f;
                    break;
                case 39:
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                    // Draw_Help_Fixed_Items is given the fixed item name. Steps 41, 43, 47, 48 and
                    // 52 call it with other names.
                    Draw_Help_Fixed_Items("Fixed_Toaster");
                    help_text = "Make matches next to the#Cookie Jar and collect#the cookies!";
                    xHelp = 240;
                    yHelp = 70;
                    help_box_scale = .9f;
                    break;
                case 40:
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                    // Six jar elements are drawn one after another above the overlay.
                    Draw_Help_element("Move_Jar1");
                    Draw_Help_element("Move_Jar2");
                    Draw_Help_element("Move_Jar3");
                    Draw_Help_element("Move_Jar4");
                    Draw_Help_element("Move_Jar5");
                    Draw_Help_element("Move_Jar6");
                    help_text = "Make a color match next#to a Honey Jar to#collect it!";
                    xHelp = 240;
                    yHelp = 70;
                    help_box_scale = .9f;
                    break;
                case 41:
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                    Draw_Help_Fixed_Items("Fixed_Canon_One");
                    help_text = "Make 3 matches next#to the Acron-Generator#to create Acrons!";
                    xHelp = 240;
                    yHelp = 70;
                    help_box_scale = .9f;
                    break;
                case 42:
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                    Draw_Help_element("Move_Pumpkin_One");
                    help_text = "Make 3 matches next#to the shell to#collect the Pearl!";
                    xHelp = 240;
                    yHelp = 120;
                    help_box_scale = .9f;
                    break;
                case 43:
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                    Draw_Help_Fixed_Items("Fixed_Washer_One");
                    help_text = "Make 3 matches next#to a Washer to#generate Bubbles!";
                    xHelp = 240;
                    yHelp = 60;
                    help_box_scale = .9f;
                    break;
                case 44:
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                    for (int k = 0; k < _listOfBowling.Count; k++)
                    {
                        _listOfBowling[k].Draw(spriteBatch);
                    }
                    // Same bowling loop as step 34; only the text and the box at (240, 70) differ.
                    help_text = "Make a color match next#to Colored Bowling Pins#to knock them down!";
                    xHelp = 240;
                    yHelp = 70;
                    help_box_scale = .9f;
                    break;
                case 45:
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                    // All three elements stay bright, because each call comes after the overlay.
                    Draw_Help_element("Fixed_Metal");
                    Draw_Help_element("Move_Bomb_Blast");
                    Draw_Help_element("Move_Vertical_Blast");
                    help_text = "Metal Brick can be cleared#with Rocket or Bomb!";
                    xHelp = 240;
                    yHelp = 70;
                    help_box_scale = .9f;
                    break;
                case 46:
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                    Draw_Help_element("Move_Ufo_One");
                    help_text = "Match cubes next to a#Light Bulb twice in a#row to collect it!";
                    xHelp = 240;
                    yHelp = 70;
                    help_box_scale = .9f;
                    break;
                case 47:
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                    Draw_Help_Fixed_Items("Fixed_Carton_One");
                    help_text = "Make 4 matches next#to an Egg-Carton to#generate eggs!";
                    xHelp = 240;
                    yHelp = 70;
                    help_box_scale = .9f;
                    break;
                case 48:
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                    // Two toaster items are drawn in turn above the overlay.
                    Draw_Help_Fixed_Items("Fixed_Toaster1");
                    Draw_Help_Fixed_Items("Fixed_Toaster2");
                    help_text = "Make a color match next#to Colored Cookie jar#to collect the cookies!";
                    xHelp = 240;
                    yHelp = 70;
                    help_box_scale = .9f;
                    break;
                case 49:
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                    Draw_Help_element("Move_Crab");
                    help_text = "Crab swaps with a cube#on every move! It can be#cleared with Rocket or Bomb!";
                    xHelp = 240;
                    yHelp = 60;
                    // The int literal 1 converts to the float field, giving a full-size box for
                    // this three-line text.
                    help_box_scale = 1;
                    break;
                case 50:
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                    // Each stack object draws itself above the overlay.
                    for (int k = 0; k < _listOfStack.Count; k++)
                    {
                        _listOfStack[k].Draw(spriteBatch);
                    }
                    help_text = "Make a color match with#the topmost ring next#to the Stacker toys!";
                    xHelp = 240;
                    yHelp = 70;
                    help_box_scale = .9f;
                    break;
                case 51:
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                    Draw_Help_element("Move_Soap");
                    help_text = "Clear Soap with Rocket or#Bomb to create Bubbles!";
                    xHelp = 200;
                    yHelp = 70;
                    help_box_scale = .9f;
                    break;
                case 52:
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                    Draw_Help_Fixed_Items("Fixed_LaunchPad_One");
                    help_text = "Make 3 matches next#to a Launch Pad to#launch Rocket Toy!";
                    xHelp = 140;
                    yHelp = 70;
                    help_box_scale = .9f;
                    break;
                case 53:
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                    Draw_Help_Contains_String("Fly");
                    help_text = "Make 2 color matches next#to a closed Butterfly#to collect it!";
                    xHelp = 20;
                    yHelp = 70;
                    help_box_scale = .9f;
                    break;
                case 54:
                    spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.75f);
                    // Step 54 is the last case. Any larger helpTextNumber falls through to the
                    // shared box code with nothing highlighted.
                    Draw_Help_Contains_String("Teddy");
                    help_text = "Put Teddy Bear in the#box to collect it!";
                    xHelp = 20;
                    yHelp = 190;
                    help_box_scale = .8f;
                    break;
            }

            // The box size is the hint sprite scaled and truncated to whole pixels. For example, a
            // 400 px wide sprite at .85 gives 340.
            int help_w = (int)(SpriteArray[5].Width * help_box_scale);
            // help_h is scaled the same way. A 150 px tall sprite at .85 gives 127.5, truncated to
            // 127.
            int help_h = (int)(SpriteArray[5].Height * help_box_scale);
            // The hint sprite is stretched into that rectangle. Because it is drawn after the
            // switch, it lies above the overlay, the lifted pieces and the hand wherever they
            // overlap.
            spriteBatch.Draw(SpriteArray[5], new Rectangle(xHelp,yHelp,help_w,help_h), Color.White);
            // '#' is the only line-break marker, so hint strings cannot show it as a character. An
            // empty help_text still splits into one empty element, so one blank line is drawn.
            var help_word = help_text.Split(new[] { '#' });
            // j must be reset because the booster steps leave it at their slot number. Without
            // this reset the loop would skip lines.
            j = 0;
            // For example, three lines give j = 0, 1 and 2, with vertical offsets of 0, 25 and 50
            // px from the centred start.
            for (; j < help_word.Length; j++)
            {
                // Each line is centred in the box, then shifted 50 px right, and drawn at 0.6 *
                // scale_for_orientation. For vertical centring the block uses the height of "W" at
                // 0.6 as its line height, but lines are stepped by a fixed 25 px. For example,
                // with help_w 340, scale_for_orientation 1 and a line measuring 200 wide, x =
                // xHelp + 50 + (340 - 120) / 2 = xHelp + 160.
                spriteBatch.DrawString(Bitmap_Font, help_word[j], new Vector2(xHelp + 50 + (help_w - 0.6f * scale_for_orientation * Bitmap_Font.MeasureString(help_word[j]).Width) / 2f, yHelp + 10+(help_h - help_word.Length * (0.6f * Bitmap_Font.MeasureString("W").Height)) / 2f + j * 25), Color.Orange, 0f, new Vector2(0, 0), 0.6f * scale_for_orientation, SpriteEffects.None, 0f);
            }
            // The Continue button is anchored to the box's bottom-right corner and hangs half its
            // own height below the box's bottom edge.
            spriteBatch.Draw(_assets[25], new Vector2(xHelp + help_w - _assets[25].Width, yHelp + help_h - _assets[25].Height / 2), Color.White);
            // The label uses a plain 0.6 scale, without scale_for_orientation. It is centred
            // horizontally on the button and placed 13 px below the button's top.
            spriteBatch.DrawString(Bitmap_Font , "Continue", new Vector2(xHelp + help_w - _assets[25].Width + (_assets[25].Width - 0.6f * Bitmap_Font.MeasureString("Continue").Width) / 2f, yHelp + help_h - _assets[25].Height / 2 + 13), Color.White, 0f, new Vector2(0, 0), 0.6f, SpriteEffects.None, 0f);

        }
    
        #endregion help_tutorial_methods
    }
}
