/*
 * Draws the gameplay screen's overlays for a grid-based board game: the header with moves, level,
 * targets and a three-star score bar; the power-up tray in portrait or landscape; the goal-alert
 * and end-of-level dialogs; the outline around playable cells; and highlight passes that redraw
 * selected cells or fixed items over a dimmed board. Every board position becomes a pixel as
 * leftGap or upperGap plus the column or row times imageWidth or imageHeight, and GetRowCols
 * reverses that mapping for touches. Cells are identified by string values in _matrix and
 * borderMatrix, where "None" marks an absent cell. These methods issue SpriteBatch draws, so they
 * must run between the batch's Begin and End.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Gms.Ads;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using MonoGame.Extended.BitmapFonts;
using Penguin_Rescue;
using Shared;
using Toy_Blast.Code_Files;
using Toy_Blast.Code_Files.Fixed_Items;

namespace Toy_Blast
{
    internal sealed partial class GamePlay : GameScreen
    {
        /// <summary>
        /// Centres SpriteArray[3] on the cell, nudged right by 3 and down by 5 units of
        /// scale_for_orientation. For example, with leftGap 10, imageWidth 60 and column 2, the
        /// base x is 10 + 120 + 30 = 160 before the nudge.
        /// </summary>
        void DrawEye(int _row, int _col)
        {
            spriteBatch.Draw(SpriteArray[3], new Vector2((leftGap + _col * imageWidth) + imageWidth / 2  + 3 * scale_for_orientation, (upperGap + _row * imageHeight) + imageHeight / 2 + 5 * scale_for_orientation) , null, Color.White, 0.0f, new Vector2(SpriteArray[3].Width / 2, SpriteArray[3].Height / 2), eyeScale, SpriteEffects.None, 0.0f);
        }


        /// <summary>
        /// Passes the pixel centre of the cell to the spine animation, using the same cell-to-pixel
        /// mapping as DrawEye but with no extra offset.
        /// </summary>
        void DrawHand(int _row, int _col)
        {
            _hand_spine.Draw(spriteBatch, (leftGap + _col * imageWidth) + imageWidth / 2, (upperGap + _row * imageHeight) + imageHeight / 2);
        }

        /// <summary>
        /// Redraws every cell whose value exactly equals help_element, scanning from the bottom row
        /// up. The "None" test means that passing "None" draws nothing.
        /// </summary>
        void Draw_Help_element(string help_element)
        {
            for (int i = rows - 1; i >= 0; i--)
            {
                for (int j = 0; j < cols; j++)
                {
                    if (_matrix[i, j] != "None" && _matrix[i, j] == help_element)
                    {
                        DrawGems(i, j);
                    }
                }
            }

        }

        /// <summary>
        /// Makes two passes over the matching items so that every base layer is drawn before any
        /// upper layer. A later item's base therefore never covers an earlier item's upper layer.
        /// </summary>
        void Draw_Help_Fixed_Items(string item_name)
        {
            for(int k = 0; k < _list_of_fixed_items.Count; k++)
            {
                if(_list_of_fixed_items[k].Matrix_value == item_name)
                {
                    _list_of_fixed_items[k].Draw(spriteBatch);
                }
            }
            for (int k = 0; k < _list_of_fixed_items.Count; k++)
            {
                if (_list_of_fixed_items[k].Matrix_value == item_name)
                {
                    _list_of_fixed_items[k].DrawUpperLayer(spriteBatch);
                }
            }
        }

        /// <summary>
        /// Uses substring matching rather than equality, so a fragment such as "Move_Block" selects
        /// every numbered block variant. Unlike the exact-match overload, it has no "None" guard.
        /// </summary>
        void Draw_Help_Contains_String(string help_element)
        {
            for (int i = rows - 1; i >= 0; i--)
            {
                for (int j = 0; j < cols; j++)
                {

                    if (_matrix[i, j].Contains(help_element))
                    {
                        DrawGems(i, j);
                    }
                }
            }

        }


        /// <summary>
        /// Draws like the single-argument overload and also reports a matched cell. Rows run
        /// bottom-up and columns left to right, so the last match is the rightmost one in the
        /// topmost row that has a match. If nothing matches, row and col stay -1.
        /// </summary>
        void Draw_Help_element(string help_element , out int row , out int col)
        {
            row = -1;
            col = -1;
            for (int i = rows - 1; i >= 0; i--)
            {
                for (int j = 0; j < cols; j++)
                {
                    if (_matrix[i, j] != "None" && _matrix[i, j] == help_element)
                    {
                        row = i;
                        col = j;
                        DrawGems(i, j);
                    }
                }
            }
        }


        /// <summary>
        /// Locates a cell without drawing it, and reports the same topmost-row, rightmost-column
        /// match as the drawing overload. There is no "None" guard, so searching for "None" can
        /// report an empty cell. Callers must check for the -1 result.
        /// </summary>
        void Get_Help_element_Available(string help_element, out int row, out int col)
        {
            row = -1;
            col = -1;
            for (int i = rows - 1; i >= 0; i--)
            {
                for (int j = 0; j < cols; j++)
                {
                    if (_matrix[i, j] == help_element)
                    {
                        row = i;
                        col = j;
                    }
                }
            }
        }  
        


        /// <summary>
        /// The moves-bonus and you-win states take precedence over the no-more-matches message, so
        /// only one dialog is drawn per frame.
        /// </summary>
        private void DrawTextDialogue()
        {
            if (showMovesBonusText || show_you_win_text)
            {
                // Darkens the whole screen to 70 percent black so the bonus panel stands out over
                // the board.
                spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.7f);
                _bonus_time.Draw(spriteBatch , screenManager , moves_bonus_position);
            }
            else if (noMoreMatchText)
            {
                // The image is centred using the half-size of _assets[27] as the origin, not the
                // half-size of _no_more_match._image.
                spriteBatch.Draw(_no_more_match._image, _no_more_match.getPosition(), null, _no_more_match.getColor(), 0.0f, new Vector2(_assets[27].Width / 2, _assets[27].Height / 2), _no_more_match.getScale(), SpriteEffects.None, 0);
                ShowScreen();
            }
        }

        /// <summary>
        /// Awards each of the three stars once the bar's right end, bar_start_x + score, reaches
        /// that star's threshold in _intersect_xy. Sprite index 30 marks an unearned star and 31 an
        /// earned one. Switching to 31 makes each star fire its sound, animation and particle burst
        /// only once.
        /// </summary>
        public void IntersectWithBar(float score)
        {
            for (int i = 0; i < 3; ++i)
            {
                if (bar_start_x + score >= _intersect_xy[i] && starImage[i] == 30)
                {
                    AudioManager.PlaySound("star_earn");
                    _star_anim.Add(new Xml_Animation(0, 0, "star_anim", true, false));
                    starImage[i] = 31;
                    _supernova_particle_effects.Add(new SuperNova_Particle_Effect("game_star", new Vector2(_star_xy[i].X, _star_xy[i].Y)));
                    if (i == 0)
                    {
                        // Earning the first star cuts stepSize to 30 percent; for example, 10
                        // becomes 3. Later stars leave stepSize unchanged.
                        stepSize = stepSize * 0.3f;
                    }
                }
            }
        }

        private void DrawGoalAlertScreen()
        {
            // _tweenObject.Location.Y supplies the backdrop's opacity, while Location.X later
            // shifts the panel vertically, so one tween drives both the fade and the slide.
            spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * _tweenObject.Location.Y);
            Vector2[] targetOffsets = new Vector2[4];
            // Centres up to four target icons spaced 75 apart. Example: with 2 targets the offset
            // is 250 + (230 - 100) / 2 = 315, with 4 it is 250 + 15 = 265. targetOffsets has only
            // four slots, so _list_of_target must never hold more than four entries here.
            float ImageOffset = 250 + (230 - (_list_of_target.Count * 50)) / 2;
            targetOffsets[0] = new Vector2(ImageOffset, 150);
            targetOffsets[1] = new Vector2(ImageOffset + 75, 150);
            targetOffsets[2] = new Vector2(ImageOffset + 150, 150);
            targetOffsets[3] = new Vector2(ImageOffset + 225, 150);

            // Overwrites slot 0 of _assets with SpriteArray[29]; any other code that reads
            // _assets[0] afterwards sees this texture.
            _assets[0] = SpriteArray[29];
            // x and y are the panel's top-left corner as if it were drawn at full size, although
            // it is drawn at 0.7 scale around the centre. The title and target offsets are
            // measured from this corner.
            float x = (Device_Width - _assets[0].Width) / 2;
            float y = (Device_Height - _assets[0].Height) / 2 + _tweenObject.Location.X;
            spriteBatch.Draw(_assets[0], new Vector2(Device_Width / 2, (Device_Height / 2) + _tweenObject.Location.X), null, Color.White, 0.0f, new Vector2(_assets[0].Width / 2, _assets[0].Height / 2), 0.7f, SpriteEffects.None, 0);            
            
            // title - heading
            spriteBatch.DrawString(Bitmap_Font, "COLLECT THESE ITEMS", new Vector2((Device_Width - 0.65f * Bitmap_Font.MeasureString("COLLECT THESE ITEMS").Width) / 2 + 60, y + 90), Color.DeepSkyBlue, 0, new Vector2(0, 0), 0.65f, SpriteEffects.None, 0);

            // Each target is drawn at 1.25 scale. Its count is centred in a 50-pixel slot that
            // starts 24 pixels right of the icon and sits 40 pixels below it.
            for (int i = 0; i < _list_of_target.Count; i++)
            {
                _list_of_target[i].Draw(spriteBatch, targetOffsets[i] + new Vector2(x, y) , 1.25f);
                spriteBatch.DrawString(Bitmap_Font, "" + _list_of_target[i]._level_display_count, new Vector2(targetOffsets[i].X + x + 24 + (50 - 0.75f * Bitmap_Font.MeasureString("" + _list_of_target[i]._level_display_count).Width) / 2, targetOffsets[i].Y + y + 40), Color.DeepSkyBlue, 0, new Vector2(0, 0), 0.75f, SpriteEffects.None, 0);
            }
        }

        
        /// <summary>
        /// Draws in back-to-front order: the panel art, the moves label and count, the level text,
        /// the target icons at their own positions, and finally the power tray.
        /// </summary>
        private void DrawHeader(GameTime gameTime)
        {
            // Header panel
            DrawHeaderPanel();

            // Moves
            spriteBatch.DrawString(Bitmap_Font, "Moves", new Vector2((358 + (120 - 0.55f * (Bitmap_Font.MeasureString("Moves")).Width) / 2), 60), Color.White, 0, new Vector2(0, 0), 0.55f, SpriteEffects.None, 0);
            // Both moves texts are centred in a 120-pixel column starting at x 358. For example, a
            // count 20 pixels wide at 0.95 scale measures 19, so x = 358 + (120 - 19) / 2 = 408.5.
            spriteBatch.DrawString(Bitmap_Font, "" + moves, new Vector2((358 + (120 - 0.95f * (Bitmap_Font.MeasureString("" + moves)).Width) / 2), 89), Color.White, 0, new Vector2(0, 0), 0.95f, SpriteEffects.None, 0);

            // The Level Number
            spriteBatch.DrawString(NEW_FONT, "Level: " + levelNumber, new Vector2(10 + ((120 - 0.45f * (NEW_FONT.MeasureString("Level: " + levelNumber)).Width) / 2), 156), Color.White, 0, new Vector2(0, 0), 0.45f, SpriteEffects.None, 0);
            for (int i = 0; i < _list_of_target.Count; i++)
            {
                _list_of_target[i].Draw(spriteBatch);
            }
            
            DrawPower(gameTime);
        }

        private void DrawHeaderPanel()
        {
            // Draws SpriteArray[6] first, then the panda, then SpriteArray[7], all at the same
            // centre and scale. This layers the mascot between the two panel images.
            spriteBatch.Draw(SpriteArray[6], new Vector2(Device_Width / 2, 90), null, Color.White, 0.0f, new Vector2(SpriteArray[6].Width / 2,SpriteArray[6].Height / 2) , 0.7f * 1.0f, SpriteEffects.None, 0);
            panda_game.Draw(spriteBatch, 75, 120);
            spriteBatch.Draw(SpriteArray[7], new Vector2(Device_Width / 2, 90), null, Color.White, 0.0f, new Vector2(SpriteArray[7].Width / 2, SpriteArray[7].Height / 2), 0.7f * 1.0f, SpriteEffects.None, 0);

            spriteBatch.Draw(_assets[23], new Vector2(305, 160), Color.White);
            // The source rectangle crops the fill to bar_length pixels from the left, so the bar
            // grows with bar_length inside its frame. The frame is drawn at (305, 160) and the
            // fill is offset 4 right and 5 down from it.
            spriteBatch.Draw(_assets[24], new Vector2(309, 165), new Rectangle(0, 0, (int)(bar_length), _assets[24].Height), Color.White);
            for (int i = 0; i < 3; i++)
            {
                // starImage holds sprite indices (30 unearned, 31 earned, set in
                // IntersectWithBar), so each star picks its texture directly from SpriteArray.
                spriteBatch.Draw(SpriteArray[starImage[i]], new Vector2(_star_xy[i].X, _star_xy[i].Y), null, Color.White, 0.0f, new Vector2(SpriteArray[starImage[i]].Width / 2, SpriteArray[starImage[i]].Height / 2), 0.12f * 1.0f, SpriteEffects.None, 0);
            }
        }

        /// <summary>
        /// Lays out five power slots across the bottom, centred at x = 48 + 77i and y = 675; for
        /// example, slot 2 sits at x 202. An active power shows its icon with either its stock
        /// count or, at zero stock, the _assets[7] marker. An inactive power shows _assets[19] in
        /// place of its icon.
        /// </summary>
        void DrawPower(GameTime gameTime)
        {
            float down_margin_value = -30;
            float[] image_scale = new float[5] { 0.5f , 0.5f , 0.5f , 0.5f , 0.5f};
            float start_x = -40;
            for (int i = 0; i < 5; i++)
            {
                spriteBatch.Draw(SpriteArray[4], new Vector2(88 + i * 77 + start_x, 705 + down_margin_value), null, Color.White, 0.0f, new Vector2(SpriteArray[4].Width / 2, SpriteArray[4].Height / 2), 0.7f * 1.0f, SpriteEffects.None, 0);
                if (is_power_active[i] == true)
                {
                    spriteBatch.Draw(_assets[14 + i], new Vector2(88 + i * 77 + start_x, 695 + down_margin_value), null, Color.White, 0.0f, new Vector2(_assets[14 + i].Width / 2, _assets[14 + i].Height / 2), image_scale[i], SpriteEffects.None, 0);
                    if (MainPage._power_count[i] == 0)
                    {
                        spriteBatch.Draw(_assets[7], new Vector2(88 + i * 77 + start_x + 9, 700 + down_margin_value), null, Color.White, 0.0f, new Vector2(0, 0), 0.65f, SpriteEffects.None, 0);
                    }
                    else
                    {
                        spriteBatch.DrawString(Bitmap_Font, "" + MainPage._power_count[i], new Vector2(88 + i * 76.5f + start_x + 5, 697 + down_margin_value), Color.White, 0, new Vector2(0, 0), 0.7f, SpriteEffects.None, 0);
                    }
                }
                else
                {
                    spriteBatch.Draw(_assets[19], new Vector2(88 + i * 77 + start_x, 695 + down_margin_value), null, Color.White, 0.0f, new Vector2(_assets[19].Width / 2 , _assets[19].Height / 2), 0.5f, SpriteEffects.None, 0);
                }
            }
            
            // A sixth slot at x 433 holds the rewarded-video button when an ad is available.
            // Otherwise it shows the same _assets[19] image used for inactive powers.
            spriteBatch.Draw(SpriteArray[4], new Vector2(473 + start_x, 705 + down_margin_value), null, Color.White, 0.0f, new Vector2(SpriteArray[4].Width / 2, SpriteArray[4].Height / 2), 0.7f * 1.0f, SpriteEffects.None, 0);
            if (screenManager.Is_Any_Video_Ad_Available())
            {
                // Each layer advances its own animation before drawing. The back layer goes first
                // so the front layer and the "Free Coins" text render on top.
                _video_ad_back.UpdatePosition(gameTime);
                _video_ad_back.Draw(gameTime, spriteBatch, screenManager, new Vector2(473 + start_x, 685 + down_margin_value));

                _video_ad.UpdatePosition(gameTime);
                _video_ad.Draw(gameTime, spriteBatch, screenManager,new Vector2(473 + start_x, 685 + down_margin_value));

                // now draw the top layer of video
                spriteBatch.DrawString(NEW_FONT, "Free", new Vector2(470 - 54, 715 - 15 + down_margin_value), Color.White, 0, new Vector2(0, 0), 0.3f, SpriteEffects.None, 0);
                spriteBatch.DrawString(NEW_FONT, "Coins", new Vector2(470 - 59, 715 - 15 + down_margin_value + 20), Color.White, 0, new Vector2(0, 0), 0.3f, SpriteEffects.None, 0);
            }
            else
            {
                spriteBatch.Draw(_assets[19], new Vector2(473 + start_x, 695 + down_margin_value), null, Color.White, 0.0f, new Vector2(_assets[19].Width / 2, _assets[19].Height / 2), 0.5f, SpriteEffects.None, 0);
            }
           
            
            // Draw Special Power - Color Blast
            for(int i = 0; i < _list_of_color_blast.Count; i++)
            {
                // Ring-tool colour blasts are drawn after the tray so they appear over the slot
                // images.
                if(_list_of_color_blast[i].is_ring_tool == true) {
                    _list_of_color_blast[i].DrawOverRing(spriteBatch);
                }
            }
        }
        
        /// <summary>
        /// Landscape version of the tray: the tray image is rotated 90 degrees and stretched 0.79
        /// along its length at x 710, and the slots run downward at y = 88 + 77i. Each icon has its
        /// own scale, and this layout has no video-ad slot.
        /// </summary>
        void DrawPowerLandScape(GameTime gameTime)
        {            
            spriteBatch.Draw(SpriteArray[4], new Vector2(710 , Device_Height / 2), null, Color.White, MathHelper.ToRadians(90.0f), new Vector2(SpriteArray[4].Width / 2, SpriteArray[4].Height / 2), new Vector2(0.7f, 0.79f), SpriteEffects.None, 0);
            float[] image_scale = new float[5] { 0.38f, 0.35f, 0.34f, 0.3f, 0.35f };
            float start_x = 0;
            for (int i = 0; i < 5; i++)
            {
                if (is_power_active[i] == true)
                {
                    spriteBatch.Draw(_assets[14 + i], new Vector2(705, 88 + i * 77 + start_x), null, Color.White, 0.0f, new Vector2(_assets[14 + i].Width / 2, _assets[14 + i].Height / 2), image_scale[i], SpriteEffects.None, 0);
                    if (MainPage._power_count[i] == 0)
                    {
                        spriteBatch.Draw(_assets[7], new Vector2(715, 95 + i * 77 + start_x), null, Color.White, 0.0f, new Vector2(0, 0), 0.52f, SpriteEffects.None, 0);
                    }
                    else
                    {
                        spriteBatch.DrawString(Bitmap_Font, "" + MainPage._power_count[i], new Vector2(712, 93 + i * 76.5f + start_x), Color.Orange, 0, new Vector2(0, 0), 0.7f, SpriteEffects.None, 0);
                    }
                }
                else
                {
                    spriteBatch.Draw(_assets[19], new Vector2(705, 88 + i * 77 + start_x), null, Color.White, 0.0f, new Vector2(_assets[19].Width / 2, _assets[19].Height / 2), 0.6f, SpriteEffects.None, 0);
                }
            }

            // Draw Special Power - Color Blast
            for (int i = 0; i < _list_of_color_blast.Count; i++)
            {
                if (_list_of_color_blast[i].is_ring_tool == true)
                {
                    _list_of_color_blast[i].DrawOverRing(spriteBatch);
                }
            }
        }

        /// <summary>
        /// Scans the board from the top row down, left to right, and fires the blast of each
        /// special gem it meets, first clearing canGoFurther. When isColorGem is false it stops
        /// after the first gem, so each call triggers at most one blast; when true it fires every
        /// special gem on the board.
        /// </summary>
        private void FinalTryAnimation(bool isColorGem = false)
        {
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < cols; j++)
                {
                    if (_matrix[i, j] == "Move_Horizontal_Blast")
                    {
                        canGoFurther = false;
                        HorizontalGemRowBlast(i, j, false, true, true, 8, true, true);
                        if (!isColorGem)
                        {
                            return;
                        }
                    }
                    else if (_matrix[i, j] == "Move_Vertical_Blast")
                    {
                        canGoFurther = false;
                        VerticalGemColumnBlast(i, j, false, true, true, 8, true, true);
                        if (!isColorGem)
                        {
                            return;
                        }
                    }
                    else if (_matrix[i, j] == "Move_Bomb_Blast")
                    {
                        canGoFurther = false;
                        BombGemDeletion(i, j, false);
                        if (!isColorGem)
                        {
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Inverts the cell-to-pixel mapping for the current gesture. For example, with upperGap
        /// 200 and imageHeight 60, Y 350 gives 150 / 60 = 2.5, which truncates to row 2. The int
        /// cast truncates toward zero, so a touch up to one cell above or left of the board still
        /// yields 0, not -1. Results above the last row or column are not clamped, so callers must
        /// range-check them.
        /// </summary>
        private void GetRowCols(out int row, out int col)
        {
            // check for rows and col of gem that has to move
            row = (int)((gesture.Position.Y - upperGap) / imageHeight);
            col = (int)((gesture.Position.X - leftGap) / imageWidth);
        }

        /// <summary>
        /// Thin wrapper; all of the matrix work happens in MatrixUpdate.
        /// </summary>
        private void ReArrangeMatrix(GameTime gametime)
        {
            MatrixUpdate(gametime);
        }

        /// <summary>
        /// For an empty cell, draws a 5-pixel strip inside it along each side that touches a
        /// non-empty neighbour. For a non-empty cell on the board's edge, draws the strip just
        /// outside the board. textShadows[1] is used for vertical strips and textShadows[0] for
        /// horizontal ones.
        /// </summary>
        public void DrawBorder(int i, int j)
        {
            int border_thickness = 5;
            if (borderMatrix[i, j] == "None")
            {
                if (j + 1 < cols && borderMatrix[i, j + 1] != "None")
                {
                    spriteBatch.Draw(textShadows[1], new Rectangle((leftGap + (j + 1) * imageWidth) - border_thickness, upperGap + i * imageHeight, border_thickness, imageHeight), _border_Color);
                }
                if (j - 1 >= 0 && borderMatrix[i, j - 1] != "None")
                {
                    spriteBatch.Draw(textShadows[1], new Rectangle((leftGap + j * imageWidth), upperGap + i * imageHeight, border_thickness, imageHeight), _border_Color);
                }
                if (i + 1 < rows && borderMatrix[i + 1, j] != "None")
                {
                    spriteBatch.Draw(textShadows[0], new Rectangle(leftGap + j * imageWidth, upperGap + (i + 1) * imageHeight - border_thickness, imageWidth, border_thickness), _border_Color);
                }
                if (i - 1 >= 0 && borderMatrix[i - 1, j] != "None")
                {
                    spriteBatch.Draw(textShadows[0], new Rectangle(leftGap + j * imageWidth, upperGap + i * imageHeight, imageWidth, border_thickness), _border_Color);
                }
            }
            // These else-if pairs give a single-column board only its right strip and a single-row
            // board only its bottom strip. The column and row checks are independent, so a corner
            // cell gets one vertical and one horizontal strip.
            if (borderMatrix[i, j] != "None" && j == cols - 1)
            {
                spriteBatch.Draw(textShadows[1], new Rectangle((leftGap + (j + 1) * imageWidth), upperGap + (i) * imageHeight,
                             border_thickness, imageHeight), _border_Color);
            }
            else if (borderMatrix[i, j] != "None" && j == 0)
            {
                spriteBatch.Draw(textShadows[1], new Rectangle((leftGap + j * imageWidth) - border_thickness, upperGap + (i) * imageHeight,
                             border_thickness, imageHeight), _border_Color);
            }
            if (borderMatrix[i, j] != "None" && i == rows - 1)
            {
                spriteBatch.Draw(textShadows[0], new Rectangle(leftGap + j * imageWidth, upperGap + (i) * imageHeight + imageHeight,
                             imageWidth, border_thickness), _border_Color);
            }
            else if (borderMatrix[i, j] != "None" && i == 0)
            {
                spriteBatch.Draw(textShadows[0], new Rectangle(leftGap + j * imageWidth, upperGap + (i) * imageHeight - border_thickness,
                             imageWidth, border_thickness), _border_Color);
            }
        }

        /// <summary>
        /// The first else-if chain handles cells on the board's outer edge and treats the outside
        /// of the board as an empty neighbour. Because it is a chain, a cell on two edges is
        /// handled only by the first matching branch. The corner images are textCorner[4] top-left,
        /// [5] top-right, [6] bottom-right and [7] bottom-left, judged by where each is placed.
        /// </summary>
        public void DrawCorner(int i, int j)
        {
            int border_thickness = 5;
            if (borderMatrix[i, j] != "None" && j == cols - 1)
            {
                if (i - 1 >= 0 && borderMatrix[i - 1, j] == "None")
                {
                    spriteBatch.Draw(textCorner[5], new Vector2((leftGap + (j + 1) * imageWidth) - 10, upperGap + (i) * imageHeight -
                                 border_thickness), _border_Color);
                }
                if (i + 1 < rows && borderMatrix[i + 1, j] == "None")
                {
                    spriteBatch.Draw(textCorner[6], new Vector2((leftGap + (j + 1) * imageWidth) - 10, upperGap + (i + 1) * imageHeight - 10), _border_Color);
                }
            }
            else if (borderMatrix[i, j] != "None" && j == 0)
            {
                if (i - 1 >= 0 && borderMatrix[i - 1, j] == "None")
                {
                    spriteBatch.Draw(textCorner[4], new Vector2(leftGap + j * imageWidth - border_thickness, upperGap + (i) * imageHeight -
                                 border_thickness), _border_Color);
                }
                if (i + 1 < rows && borderMatrix[i + 1, j] == "None")
                {
                    spriteBatch.Draw(textCorner[7], new Vector2(leftGap + j * imageWidth - border_thickness, upperGap + (i + 1) * imageHeight - 10), _border_Color);
                }
            }
            else if (borderMatrix[i, j] != "None" && i == rows - 1)
            {
                if (j - 1 >= 0 && borderMatrix[i, j - 1] == "None")
                {
                    spriteBatch.Draw(textCorner[7], new Vector2(leftGap + j * imageWidth - border_thickness, upperGap + (i + 1) * imageHeight - 10), _border_Color);
                }
                if (j + 1 < cols && borderMatrix[i, j + 1] == "None")
                {
                    spriteBatch.Draw(textCorner[6], new Vector2((leftGap + (j + 1) * imageWidth) - 10, upperGap + (i + 1) * imageHeight - 10), _border_Color);

                }
            }
            else if (borderMatrix[i, j] != "None" && i == 0)
            {
                if (j - 1 >= 0 && borderMatrix[i, j - 1] == "None")
                {
                    spriteBatch.Draw(textCorner[4], new Vector2(leftGap + j * imageWidth - border_thickness, upperGap + (i) * imageHeight -
                                 border_thickness), _border_Color);
                }
                if (j + 1 < cols && borderMatrix[i, j + 1] == "None")
                {
                    spriteBatch.Draw(textCorner[5], new Vector2((leftGap + (j + 1) * imageWidth) - 10, upperGap + (i) * imageHeight -
                                 border_thickness), _border_Color);
                }
            }
            // The four checks below place corners where two neighbours inside the board are both
            // "None". Their bounds (i > 0, j > 0, i + 1 < rows, j < cols - 1) exclude exactly the
            // edge cases already drawn above, so no corner is drawn twice.
            if (i > 0 && j > 0 && borderMatrix[i, j] != "None" &&
                borderMatrix[i - 1, j] == "None" && borderMatrix[i, j - 1] == "None")
            {
                spriteBatch.Draw(textCorner[4], new Vector2(leftGap + j * imageWidth - border_thickness, upperGap + (i) * imageHeight -
                             border_thickness), _border_Color);
            }

            if (i > 0 && j < cols - 1 && borderMatrix[i, j] != "None" &&
               borderMatrix[i - 1, j] == "None" && borderMatrix[i, j + 1] == "None")
            {
                spriteBatch.Draw(textCorner[5], new Vector2((leftGap + (j + 1) * imageWidth) - 10, upperGap + (i) * imageHeight -
                             border_thickness), _border_Color);
            }

            if (i + 1 < rows && j > 0 && borderMatrix[i, j] != "None" &&
                borderMatrix[i, j - 1] == "None" && borderMatrix[i + 1, j] == "None")
            {
                spriteBatch.Draw(textCorner[7], new Vector2(leftGap + j * imageWidth - border_thickness, upperGap + (i + 1) * imageHeight - 10), _border_Color);
            }

            if (i + 1 < rows && j < cols - 1 && borderMatrix[i, j] != "None" &&
                borderMatrix[i, j + 1] == "None" && borderMatrix[i + 1, j] == "None")
            {
                spriteBatch.Draw(textCorner[6], new Vector2((leftGap + (j + 1) * imageWidth) - 10, upperGap + (i + 1) * imageHeight - 10), _border_Color);
            }
        }

        /// <summary>
        /// Substring test, so any value containing "Move_Block" counts, whatever follows it.
        /// </summary>
        bool CheckMoveBlock(int i, int j)
        {
            return (_matrix[i, j].Contains("Move_Block"));
        }

        /// <summary>
        /// Exact match against only the six numbered variants, Move_Block1 through Move_Block6;
        /// other values containing "Move_Block" return false here but true in CheckMoveBlock.
        /// </summary>
        public bool CheckSimpleBlock(int i, int j)
        {
            if(_matrix[i, j] == "Move_Block1" ||
               _matrix[i, j] == "Move_Block2" ||
               _matrix[i, j] == "Move_Block3" ||
               _matrix[i, j] == "Move_Block4" ||
               _matrix[i, j] == "Move_Block5" || 
               _matrix[i, j] == "Move_Block6")
            {
                return true;
            }
            return false;
        }
    }
}
