/*
 * Renders one frame of the gameplay screen as a fixed series of layered passes: the background, a
 * dark backing per cell, board pieces read from the string grid _matrix, overlays such as ice,
 * bubbles and fixed items, then the header, help and short-lived effects. Later draw calls cover
 * earlier ones, so the order of passes inside Draw is the stacking order. Every cell sprite is
 * placed at leftGap/upperGap plus column/row times imageWidth/imageHeight, shifted by half a cell
 * and drawn with its sprite centre as origin. When a power is selected, Draw_Power_Selected dims
 * the screen, redraws the board above the dimming and adds that power's icon, title and
 * '#'-separated description. Draw_Selected_For_UWP lays out the same panel with a landscape
 * variant, and CheckForFixed and CheckForCage sort cell strings into drawing routes.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Shared;
using MonoGame.Extended.BitmapFonts;
using Microsoft.Xna.Framework.Media;

namespace Toy_Blast
{
    sealed partial class GamePlay : GameScreen
    {
        /// <summary>
        /// Issues every draw call for the frame from back to front and calls base.Draw last. It
        /// contains no Begin or End, so the sprite batch has to be open when it runs. Moving a loop
        /// up or down changes which objects cover which.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // The background goes down first at the origin, with gameBackgroundSource choosing the
            // region of the texture.
            spriteBatch.Draw(this.gameBackground, new Vector2(0, 0), new Rectangle?(this.gameBackgroundSource), Color.White);
            // Board passes walk rows from the largest index (lowest on screen) up to row 0. Where
            // sprites spill past their cell, a piece in a higher row is drawn over the one below
            // it.
            for (int i = rows - 1; i >= 0; i--)
            {
                for (int j = 0; j < cols; j++)
                {
                    // Cells marked "None" get no backing, so gaps in the board show the
                    // background.
                    if (_matrix[i, j] != "None")
                    {
                        // The blank texture is stretched over one cell and tinted black at 0.8
                        // alpha. For example, with leftGap 20 and imageWidth 50, column 2 starts
                        // at x = 120.
                        this.spriteBatch.Draw(this.screenManager.blank, new Rectangle(leftGap + j * imageWidth, upperGap + i * imageHeight, imageWidth, imageHeight), Color.Black * 0.8f);
                    }
                }
            }
            // Bowling objects sit above the cell backing but beneath the board pieces.
            for (int i = 0; i < this._listOfBowling.Count; i++)
            {
                this._listOfBowling[i].Draw(this.spriteBatch);
            }
            // Scratch values shared by every board pass below; each pass sets them again before
            // use.
            string imageName = "";
            int texture_index = 0;
            for (int i = 0; i < this._xml_animations.Count; i++)
            {
                // Only animations flagged is_move_with_matrix are drawn here, offset by the board
                // tween location so they move with the grid. The rest are drawn much later, above
                // the header.
                if (this._xml_animations[i].is_move_with_matrix)
                {
                    this._xml_animations[i].Draw(this.spriteBatch, this._tweenObjectMovement.Location);
                }
            }
            for (int i = 0; i < this._listofSwapObjects.Count; i++)
            {
                this._listofSwapObjects[i].Draw(this.spriteBatch);
            }
            // Main piece pass. Each non-"None" cell takes one of three routes: fixed obstacle,
            // caged piece, or a string starting with 'M'. Any other string draws nothing here.
            for (int i = rows - 1; i >= 0; i--)
            {
                for (int j = 0; j < cols; j++)
                {
                    if (_matrix[i, j] == "None")
                    {
                        continue;
                    }
                    // Fixed obstacles are drawn straight from the mapping. The image name selects
                    // source rectangle, angle and centre in _sprites, and texture_index selects
                    // the sheet in _assets.
                    if (CheckForFixed(i, j))
                    {
                        imageName = this._image_mapping_data[_matrix[i, j]].image_name;
                        texture_index = this._image_mapping_data[_matrix[i, j]].texture_index;
                        // The position is the cell centre, which works because the sprite centre
                        // is the origin. Scale is the mapping scale times scale_for_orientation.
                        this.spriteBatch.Draw(this._assets[texture_index], new Vector2(leftGap + j * imageWidth + imageWidth / 2, upperGap + i * imageHeight + imageHeight / 2), new Rectangle?(_sprites[imageName]._source), Color.White, _sprites[imageName].angle, _sprites[imageName].center, this._image_mapping_data[_matrix[i, j]].scale * scale_for_orientation, SpriteEffects.None, 0f);
                    }
                    else if (CheckForCage(i, j))
                    {
                        // A caged cell first draws its content through GemsTypeDraw, then the
                        // _ice_shine animation at the cell centre, 2.5 px lower, at scale 0.55.
                        // The imageName and texture_index assignments here are not read again in
                        // this branch.
                        GemsTypeDraw(i, j);
                        imageName = "Cage";
                        texture_index = 13;
                        _ice_shine.Draw(spriteBatch, 0.0f, new Vector2(leftGap + j * imageWidth + imageWidth / 2, upperGap + i * imageHeight + imageHeight / 2 + 2.5f), 0.55f);
                    }
                    else if (Convert.ToString(_matrix[i, j][0]) == "M")
                    {
                        // The first character is converted to a string and compared with "M", so
                        // only strings that begin with capital M reach DrawGems.
                        DrawGems(i, j);
                    }
                }
            }
            // Statues and newly created blocks come after the piece pass, so they appear over
            // board pieces.
            for (int i = 0; i < this._listOfStatue.Count; i++)
            {
                this._listOfStatue[i].Draw(this.spriteBatch);
            }
            for (int i = 0; i < this._list_of_new_created_blocks.Count; i++)
            {
                this._list_of_new_created_blocks[i].Draw(this.spriteBatch, scale_for_orientation);
            }
            // The ice pass runs after pieces, statues and new blocks so the ice covers them.
            for (int i = rows - 1; i >= 0; i--)
            {
                for (int j = 0; j < cols; j++)
                {
                    // Fixed_Ice gets an extra 90-degree turn and a non-uniform scale whose local Y
                    // is 1.1 times X. With mapping scale 0.5 and orientation factor 1, the scale
                    // is (0.5, 0.55).
                    if (_matrix[i, j] == "Fixed_Ice")
                    {
                        imageName = this._image_mapping_data[_matrix[i, j]].image_name;
                        texture_index = this._image_mapping_data[_matrix[i, j]].texture_index;
                        this.spriteBatch.Draw(this._assets[texture_index], new Vector2(leftGap + j * imageWidth + imageWidth / 2, upperGap + i * imageHeight + imageHeight / 2), new Rectangle?(_sprites[imageName]._source), Color.White, _sprites[imageName].angle + MathHelper.ToRadians(90f), _sprites[imageName].center, new Vector2(this._image_mapping_data[_matrix[i, j]].scale * scale_for_orientation, this._image_mapping_data[_matrix[i, j]].scale * 1.1f * scale_for_orientation), SpriteEffects.None, 0f);
                    }
                    else if (_matrix[i, j] == "Fixed_Cage_Ice")
                    {
                        // Fixed_Cage_Ice borrows the Fixed_Ice mapping entry. It is drawn without
                        // the extra turn and with uniform scale, then gets the same shine
                        // animation as caged cells.
                        imageName = _image_mapping_data["Fixed_Ice"].image_name;
                        texture_index = _image_mapping_data["Fixed_Ice"].texture_index;
                        spriteBatch.Draw(_assets[texture_index], new Vector2(leftGap + j * imageWidth + imageWidth / 2, upperGap + i * imageHeight + imageHeight / 2), new Rectangle?(_sprites[imageName]._source), Color.White, _sprites[imageName].angle, _sprites[imageName].center, _image_mapping_data["Fixed_Ice"].scale * scale_for_orientation, SpriteEffects.None, 0f);
                        imageName = "Cage";
                        texture_index = 13;
                        _ice_shine.Draw(spriteBatch, 0.0f, new Vector2(leftGap + j * imageWidth + imageWidth / 2, upperGap + i * imageHeight + imageHeight / 2 + 2.5f), 0.55f);
                    }
                }
            }
            // Animations that are finishing are drawn above the ice.
            for (int i = 0; i < this._xml_animations_to_complete.Count; i++)
            {
                this._xml_animations_to_complete[i].Draw(this.spriteBatch);
            }
            // While isCreateIce is set, the creation animation plays on the newest entry of
            // _listOfIce, so the list must not be empty then. The entry's X is used as the row and
            // Y as the column. The rotation value is a quarter turn, and the position is moved 1
            // px left.
            if (this.isCreateIce)
            {
                int lastIceIndex = this._listOfIce.Count - 1;
                this._ice_create.Draw(this.spriteBatch, 1.57079637f, new Vector2(leftGap + this._listOfIce[lastIceIndex].Y * imageWidth + imageWidth / 2 - 1, upperGap + this._listOfIce[lastIceIndex].X * imageHeight + imageHeight / 2), new Vector2(0.5f, 0.55f));
            }
            // When no match is left, each swap element is drawn at its current image position with
            // its image name, cell and bomb_count.
            if (this.noMoreMatch)
            {
                for (int i = 0; i < this._list_of_swap_elements.Count; i++)
                {
                    this.GemsTypeDrawForNoMoreMatch(this._list_of_swap_elements[i]._image._imageName, this._list_of_swap_elements[i].row, this._list_of_swap_elements[i].col, this._list_of_swap_elements[i]._image.getPosition(), this._list_of_swap_elements[i].bomb_count);
                }
            }
            // DrawImage and DrawSides come after the board and ice, so whatever they draw covers
            // those layers.
            this.DrawImage();
            this.DrawSides();
            for (int i = 0; i < this._listOfRotor.Count; i++)
            {
                this._listOfRotor[i].Draw(this.spriteBatch);
            }
            for (int i = 0; i < teddy_animations.Count; i++)
            {
                teddy_animations[i].Draw(this.spriteBatch);
            }
            // Bubble overlays come from the bool grid _Bubble_matrix, which is indexed like
            // _matrix. They are drawn above rotors and teddy animations.
            for (int i = rows - 1; i >= 0; i--)
            {
                for (int j = 0; j < cols; j++)
                {
                    if (this._Bubble_matrix[i, j])
                    {
                        imageName = this._image_mapping_data["Bubble"].image_name;
                        texture_index = this._image_mapping_data["Bubble"].texture_index;
                        this.spriteBatch.Draw(this._assets[texture_index], new Vector2(leftGap + j * imageWidth + imageWidth / 2, upperGap + i * imageHeight + imageHeight / 2), new Rectangle?(_sprites[imageName]._source), Color.White, _sprites[imageName].angle, _sprites[imageName].center, this._image_mapping_data["Bubble"].scale * scale_for_orientation, SpriteEffects.None, 0f);
                    }
                }
            }
            // Bubbles in flight are drawn at their tween position from _assets[13] with the
            // "Bubble" sprite, at half the orientation-adjusted scale.
            for (int i = 0; i < this.items_to_shoot.Count; i++)
            {
                this.spriteBatch.Draw(GamePlay.Instance._assets[13], this.items_to_shoot[i]._position.Location, new Rectangle?(_sprites["Bubble"]._source), Color.White, _sprites["Bubble"].angle, _sprites["Bubble"].center, 0.5f * GamePlay.Instance.scale_for_orientation, SpriteEffects.None, 0f);
            }
            for (int i = 0; i < this._listOfStack.Count; i++)
            {
                this._listOfStack[i].Draw(this.spriteBatch);
            }
            // Fixed items draw their base layer in reverse list order. The loop after it draws
            // every upper layer in forward order, so every upper layer covers every base layer.
            for (int i = this._list_of_fixed_items.Count - 1; i >= 0; i--)
            {
                this._list_of_fixed_items[i].Draw(this.spriteBatch);
            }
            for (int i = 0; i < this._list_of_fixed_items.Count; i++)
            {
                this._list_of_fixed_items[i].DrawUpperLayer(this.spriteBatch);
            }
            for (int i = 0; i < this._list_of_color_blast.Count; i++)
            {
                this._list_of_color_blast[i].Draw(this.spriteBatch);
            }
            for (int i = 0; i < this.line_Bullets.Count; i++)
            {
                this.line_Bullets[i].Draw(this.spriteBatch);
            }
            for (int i = 0; i < this._listOfSpecialCreate.Count; i++)
            {
                this._listOfSpecialCreate[i].Draw(this.spriteBatch);
            }
            // Spine animations draw their base part here. Their DrawUpper part is drawn after the
            // header and target counts.
            for (int i = 0; i < _listOfSpineAnimations.Count; i++)
            {
                _listOfSpineAnimations[i].Draw(this.spriteBatch, this.screenManager);
            }
            // A 35×80 strip at the top-left is redrawn from the matching offset in the background
            // source. That corner is restored over any board effects before the header is drawn.
            spriteBatch.Draw(gameBackground, new Rectangle(0, 0, 35, 80), new Rectangle?(new Rectangle(gameBackgroundSource.X, gameBackgroundSource.Y, 35, 80)), Color.White);
            // The header is drawn after all board layers, so board effects never cover it.
            this.DrawHeader(gameTime);
            for (int i = 0; i < this._list_of_target.Count; i++)
            {
                if (this._list_of_target[i].Level_display_count > 0)
                {
                    // Target counts above zero are drawn in orange, centred in a 30-px slot, 10 px
                    // down from the target position. With a measured width of 20, the x offset is
                    // (30 − 0.73·20)/2 = 7.7.
                    spriteBatch.DrawString(Bitmap_Font, "" + this._list_of_target[i].Level_display_count, _list_of_target[i].position + new Vector2((30 - 0.73f * Bitmap_Font.MeasureString("" + this._list_of_target[i].Level_display_count).Width) / 2, 10), Color.Orange, 0.0f, new Vector2(0.0f, 0.0f), 0.73f * this.scale_for_orientation, SpriteEffects.None, 0.0f);
                }
            }
            for (int i = 0; i < _listOfSpineAnimations.Count; i++)
            {
                _listOfSpineAnimations[i].DrawUpper(this.spriteBatch, this.screenManager);
            }
            // This is the second half of the _xml_animations split: unflagged animations are drawn
            // here, above the header, without the board offset.
            for (int i = 0; i < this._xml_animations.Count; i++)
            {
                if (!this._xml_animations[i].is_move_with_matrix)
                {
                    this._xml_animations[i].Draw(this.spriteBatch);
                }
            }
            for (int i = 0; i < this._listOfJumping.Count; i++)
            {
                this._listOfJumping[i].Draw(this.spriteBatch);
            }
            for (int i = 0; i < this.listOfProjectileStone.Count; i++)
            {
                this.listOfProjectileStone[i].Draw(this.spriteBatch);
            }
            for (int i = 0; i < this.listOfMovingScore.Count; i++)
            {
                this.listOfMovingScore[i].Draw(this.spriteBatch);
            }
            for (int i = 0; i < this._list_of_tick.Count; i++)
            {
                this._list_of_tick[i].Draw(this.spriteBatch);
            }
            // The goal alert is drawn above jumping pieces, stones, moving scores and ticks.
            if (this.isGoalScreen)
            {
                this.DrawGoalAlertScreen();
            }
            // The power overlay shows only while help is closed. When _DrawHelp is set, help is
            // drawn in its place.
            if (this.power_selected != -1 && !this._DrawHelp)
            {
                this.Draw_Power_Selected();
            }
            if (this._DrawHelp)
            {
                DrawHelp();
            }
            // Supernova particles and collect effects come after the overlays, so they show on top
            // of the power or help panel.
            for (int i = 0; i < this._supernova_particle_effects.Count; i++)
            {
                this._supernova_particle_effects[i].Draw(this.spriteBatch);
            }
            for (int i = 0; i < this._listOfCollect.Count; i++)
            {
                this._listOfCollect[i].Draw(this.spriteBatch);
            }
            // light_rotate goes up by one on every Draw call, so its rate follows the frame rate.
            this.light_rotate++;
            for (int i = 0; i < this._list_Of_Merge_Power.Count; i++)
            {
                this._list_Of_Merge_Power[i].Draw(this.spriteBatch);
            }
            // Dialogue text and the achievement banner are drawn last. The banner uses its image
            // centre as origin, so getPosition gives its centre.
            this.DrawTextDialogue();
            this.spriteBatch.Draw(this._achievement_text._image, this._achievement_text.getPosition(), null, this._achievement_text.getColor(), 0.0f, new Vector2(this._achievement_text._image.Width / 2, this._achievement_text._image.Height / 2), this._achievement_text.getScale(), SpriteEffects.None, 0.0f);
            base.Draw(gameTime);
        }

        /// <summary>
        /// Covers the device with black at 0.9 alpha, then redraws the playable layers so they
        /// stand out over the dimming. Those layers are bowling objects, pieces, ice, sides,
        /// rotors, bubbles, stacks and fixed items. It then draws the chosen power's selector,
        /// large icon, title and description. Because Draw calls it after the header, it covers the
        /// header too.
        /// </summary>
        private void Draw_Power_Selected()
        {
            spriteBatch.Draw(screenManager.blank, new Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.9f);
            for (int i = 0; i < this._listOfBowling.Count; i++)
            {
                this._listOfBowling[i].Draw(this.spriteBatch);
            }
            string imageName = "";
            int texture_index = 0;
            // Uses the same three-way piece routing as the main pass in Draw.
            for (int i = rows - 1; i >= 0; i--)
            {
                for (int j = 0; j < cols; j++)
                {
                    if (_matrix[i, j] == "None")
                    {
                        continue;
                    }
                    if (CheckForFixed(i, j))
                    {
                        imageName = this._image_mapping_data[_matrix[i, j]].image_name;
                        texture_index = this._image_mapping_data[_matrix[i, j]].texture_index;
                        this.spriteBatch.Draw(this._assets[texture_index], new Vector2(leftGap + j * imageWidth + imageWidth / 2, upperGap + i * imageHeight + imageHeight / 2), new Rectangle?(_sprites[imageName]._source), Color.White, _sprites[imageName].angle, _sprites[imageName].center, this._image_mapping_data[_matrix[i, j]].scale * scale_for_orientation, SpriteEffects.None, 0f);
                    }
                    else if (CheckForCage(i, j))
                    {
                        GemsTypeDraw(i, j);
                        imageName = "Cage";
                        texture_index = 13;
                        _ice_shine.Draw(spriteBatch, 0.0f, new Vector2(leftGap + j * imageWidth + imageWidth / 2, upperGap + i * imageHeight + imageHeight / 2 + 2.5f), 0.55f);
                    }
                    else if (Convert.ToString(_matrix[i, j][0]) == "M")
                    {
                        DrawGems(i, j);
                    }
                }
            }
            // The ice is drawn again after the pieces, as in Draw, so it covers them here as well.
            for (int i = rows - 1; i >= 0; i--)
            {
                for (int j = 0; j < cols; j++)
                {
                    if (_matrix[i, j] == "Fixed_Ice")
                    {
                        imageName = this._image_mapping_data[_matrix[i, j]].image_name;
                        texture_index = this._image_mapping_data[_matrix[i, j]].texture_index;
                        this.spriteBatch.Draw(this._assets[texture_index], new Vector2(leftGap + j * imageWidth + imageWidth / 2, upperGap + i * imageHeight + imageHeight / 2), new Rectangle?(_sprites[imageName]._source), Color.White, _sprites[imageName].angle + MathHelper.ToRadians(90f), _sprites[imageName].center, new Vector2(this._image_mapping_data[_matrix[i, j]].scale * scale_for_orientation, this._image_mapping_data[_matrix[i, j]].scale * 1.1f * scale_for_orientation), SpriteEffects.None, 0f);
                    }
                    else if (_matrix[i, j] == "Fixed_Cage_Ice")
                    {
                        imageName = _image_mapping_data["Fixed_Ice"].image_name;
                        texture_index = _image_mapping_data["Fixed_Ice"].texture_index;
                        spriteBatch.Draw(_assets[texture_index], new Vector2(leftGap + j * imageWidth + imageWidth / 2, upperGap + i * imageHeight + imageHeight / 2), new Rectangle?(_sprites[imageName]._source), Color.White, _sprites[imageName].angle, _sprites[imageName].center, _image_mapping_data["Fixed_Ice"].scale * scale_for_orientation, SpriteEffects.None, 0f);
                        imageName = "Cage";
                        texture_index = 13;
                        _ice_shine.Draw(spriteBatch, 0.0f, new Vector2(leftGap + j * imageWidth + imageWidth / 2, upperGap + i * imageHeight + imageHeight / 2 + 2.5f), 0.55f);
                    }
                }
            }
            this.DrawSides();
            for (int i = 0; i < this._listOfRotor.Count; i++)
            {
                this._listOfRotor[i].Draw(this.spriteBatch);
            }
            // Unlike the main pass, this bubble loop runs from row 0 downward.
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < cols; j++)
                {
                    if (this._Bubble_matrix[i, j])
                    {
                        imageName = this._image_mapping_data["Bubble"].image_name;
                        texture_index = this._image_mapping_data["Bubble"].texture_index;
                        this.spriteBatch.Draw(this._assets[texture_index], new Vector2(leftGap + j * imageWidth + imageWidth / 2, upperGap + i * imageHeight + imageHeight / 2), new Rectangle?(_sprites[imageName]._source), Color.White, _sprites[imageName].angle, _sprites[imageName].center, this._image_mapping_data["Bubble"].scale * scale_for_orientation, SpriteEffects.None, 0f);
                    }
                }
            }
            for (int i = 0; i < this._listOfStack.Count; i++)
            {
                this._listOfStack[i].Draw(this.spriteBatch);
            }
            // Here the base layers of fixed items go in forward order, whereas Draw walks them in
            // reverse.
            for (int i = 0; i < this._list_of_fixed_items.Count; i++)
            {
                this._list_of_fixed_items[i].Draw(this.spriteBatch);
            }
            for (int i = 0; i < this._list_of_fixed_items.Count; i++)
            {
                this._list_of_fixed_items[i].DrawUpperLayer(this.spriteBatch);
            }
            // In cube-colour-change mode, the description entry for the selected power is
            // overwritten with the instruction text, and the change remains in _power_description.
            // The eye is drawn at the cube's cell at scale 1.5.
            if (this.is_cube_color_change)
            {
                _power_description[this.power_selected] = "Choose a syringe downward#to change cube's color";
                this.eyeScale = new Vector2(1.5f, 1.5f);
                DrawEye(color_cube_row, color_cube_col);
                float offsetY = -30f;
                float offsetX = -40f;
                for (int i = 0; i < this.color_cube_change.Count; i++)
                {
                    // Slot i sits at x = 88 + 77·i − 40, so slot 0 is at x 48 and slot 1 at x 125.
                    // The backing is at y 675 and the icon 10 px higher.
                    spriteBatch.Draw(this.SpriteArray[4], new Vector2(88 + i * 77 + offsetX, 705f + offsetY), null, Color.White, 0.0f, new Vector2(this.SpriteArray[4].Width / 2, this.SpriteArray[4].Height / 2), 0.7f, SpriteEffects.None, 0.0f);
                    // The colour value picks SpriteArray[12 + value − 1], so a value of 1 maps to
                    // index 12. Values below 1 would fall outside the colour sprites.
                    spriteBatch.Draw(this.SpriteArray[12 + (this.color_cube_change[i] - 1)], new Vector2(88 + i * 77 + offsetX, 695f + offsetY), null, Color.White, 0.0f, new Vector2(this.SpriteArray[12 + (this.color_cube_change[i] - 1)].Width / 2, this.SpriteArray[12 + (this.color_cube_change[i] - 1)].Height / 2), 0.55f, SpriteEffects.None, 0.0f);
                }
            }
            else
            {
                // One scale per power. power_selected indexes this five-entry array, so it has to
                // be between 0 and 4 here.
                float[] scale = new float[]
                {
                0.75f,
                0.75f,
                0.75f,
                0.75f,
                0.75f
                };
                float offsetX = -40f;
                float offsetY = -30f;
                // A ring from _assets[20], spun by rotation, sits behind the selected power's
                // slot. For power 2 the slot centre is (202, 665).
                spriteBatch.Draw(this._assets[20], new Vector2(88 + this.power_selected * 77 + offsetX, 695f + offsetY), null, Color.White, this.rotation, new Vector2(this._assets[20].Width / 2, this._assets[20].Height / 2), 0.6f, SpriteEffects.None, 0.0f);
                // The power's icon is _assets[14 + power_selected], drawn over the ring at the
                // same centre.
                spriteBatch.Draw(this._assets[14 + this.power_selected], new Vector2(88 + this.power_selected * 77 + offsetX, 695f + offsetY), null, Color.White, 0.0f, new Vector2(this._assets[14 + this.power_selected].Width / 2, this._assets[14 + this.power_selected].Height / 2), scale[this.power_selected], SpriteEffects.None, 0.0f);
            }
            // A full-size copy of the icon goes at (75, 110), and the title goes at (150, 55) in
            // yellow.
            spriteBatch.Draw(_assets[14 + this.power_selected], new Vector2(75, 110), null, Color.White, 0, new Vector2(this._assets[14 + this.power_selected].Width / 2, this._assets[14 + this.power_selected].Height / 2), 1f, SpriteEffects.None, 0.0f);
            spriteBatch.DrawString(NEW_FONT, _power_titles[power_selected], new Vector2(150, 55), Color.Yellow, 0.0f, new Vector2(0.0f, 0.0f), 0.6f, SpriteEffects.None, 0.0f);
            // '#' marks line breaks in descriptions. Each line is drawn 30 px below the previous
            // one, starting at y 105.
            string[] descriptionLines = this._power_description[this.power_selected].Split(new char[]
            {
            '#'
            });
            for (int i = 0; i < descriptionLines.Length; i++)
            {
                spriteBatch.DrawString(NEW_FONT, descriptionLines[i], new Vector2(160f, 105 + i * 30), Color.White, 0.0f, new Vector2(0.0f, 0.0f), 0.4f, SpriteEffects.None, 0.0f);
            }
        }

        /// <summary>
        /// Builds the same power panel as Draw_Power_Selected, choosing its layout from
        /// screen_orientation, but adds no dimming or board redraw. In landscape, the choices form
        /// a column near x 705 and the text sits at the left. The portrait branch repeats the
        /// Draw_Power_Selected layout.
        /// </summary>
        private void Draw_Selected_For_UWP()
        {
            if (screenManager.screen_orientation == ScreenManager.Orientation.Landscape)
            {
                if (this.is_cube_color_change)
                {
                    // The landscape instruction has more '#' breaks because its text column is
                    // narrower.
                    _power_description[this.power_selected] = "Choose a color#rightward to#change cube's#color";
                    this.eyeScale = new Vector2(1.5f, 1.5f);
                    DrawEye(color_cube_row, color_cube_col);
                    int count = block_indexes.Count;
                    string img_name = "";
                    // Centres a column of count tiles, each 66 px high, with 6 px gaps. With 3
                    // tiles and a 480-px-high device: 66·3 + 6·2 = 210, so start_y = 135. The tile
                    // stride of 72 is 66 + 6.
                    int start_y = (Device_Height - (66 * count + 6 * (count - 1))) / 2;
                    for (int i = 0; i < count; i++)
                    {
                        // Each block index builds a "Move_Block" mapping key. The block sprite
                        // comes from LevelPage's texture 13 and is centred on a 61×66 tile at x
                        // 674.
                        img_name = _image_mapping_data["Move_Block" + block_indexes[i]].image_name;
                        spriteBatch.Draw(_assets[26], new Rectangle(674, start_y + i * 72, 61, 66), Color.White);
                        spriteBatch.Draw(LevelPage.Instance._textures[13], new Vector2(674 + 30, start_y + i * 72 + 33), new Rectangle?(_sprites[img_name]._source), Color.White, _sprites[img_name].angle, _sprites[img_name].center, new Vector2(0.75f, 0.75f), SpriteEffects.None, 0.0f);
                    }
                }
                else
                {
                    // In landscape, each power has its own scale. The selector moves down by 77 px
                    // per power index, starting at y 88.
                    float[] scale = new float[]
                    {
                        0.475f,
                        0.4375f,
                        0.425f,
                        0.375f,
                        0.4375f
                    };
                    float offset = 0f;
                    spriteBatch.Draw(_assets[20], new Vector2(705f, 88 + this.power_selected * 77 + offset), null, Color.White, this.rotation, new Vector2(this._assets[20].Width / 2, this._assets[20].Height / 2), 0.6f, SpriteEffects.None, 0.0f);
                    spriteBatch.Draw(_assets[14 + this.power_selected], new Vector2(705f, 88 + this.power_selected * 77 + offset), null, Color.White, 0.0f, new Vector2(this._assets[14 + this.power_selected].Width / 2, this._assets[14 + this.power_selected].Height / 2), scale[this.power_selected], SpriteEffects.None, 0.0f);
                }
                spriteBatch.Draw(_assets[14 + this.power_selected], new Vector2(45, 110), null, Color.White, 0, new Vector2(this._assets[14 + this.power_selected].Width / 2, this._assets[14 + this.power_selected].Height / 2), 0.45f, SpriteEffects.None, 0.0f);
                // The title is split on spaces and drawn one word per line, 25 px apart, starting
                // at y 95.
                string[] titleWords = this._power_titles[this.power_selected].Split(new char[]
                {
                ' '
                });
                for (int i = 0; i < titleWords.Length; i++)
                {
                    spriteBatch.DrawString(Bitmap_Font, titleWords[i], new Vector2(80f, 95 + i * 25), Color.Yellow, 0.0f, new Vector2(0.0f, 0.0f), 0.65f, SpriteEffects.None, 0.0f);
                }
                string[] descriptionLines = this._power_description[this.power_selected].Split(new char[]
                {
                '#'
                });
                // Landscape description lines begin at (20, 155), 30 px apart, in Bitmap_Font at
                // scale 0.6.
                for (int i = 0; i < descriptionLines.Length; i++)
                {
                    spriteBatch.DrawString(Bitmap_Font, descriptionLines[i], new Vector2(20f, 155 + i * 30), Color.White, 0.0f, new Vector2(0.0f, 0.0f), 0.6f, SpriteEffects.None, 0.0f);
                }
            }
            else
            {
                // The portrait branch uses the same coordinates, scales and NEW_FONT text as
                // Draw_Power_Selected.
                if (this.is_cube_color_change)
                {
                    _power_description[this.power_selected] = "Choose a syringe downward#to change cube's color";
                    this.eyeScale = new Vector2(1.5f, 1.5f);
                    DrawEye(color_cube_row, color_cube_col);
                    float offsetY = -30f;
                    float offsetX = -40f;
                    for (int i = 0; i < this.color_cube_change.Count; i++)
                    {
                        spriteBatch.Draw(this.SpriteArray[4], new Vector2(88 + i * 77 + offsetX, 705f + offsetY), null, Color.White, 0.0f, new Vector2(this.SpriteArray[4].Width / 2, this.SpriteArray[4].Height / 2), 0.7f, SpriteEffects.None, 0.0f);
                        spriteBatch.Draw(this.SpriteArray[12 + (this.color_cube_change[i] - 1)], new Vector2(88 + i * 77 + offsetX, 695f + offsetY), null, Color.White, 0.0f, new Vector2(this.SpriteArray[12 + (this.color_cube_change[i] - 1)].Width / 2, this.SpriteArray[12 + (this.color_cube_change[i] - 1)].Height / 2), 0.55f, SpriteEffects.None, 0.0f);
                    }
                }
                else
                {
                    float[] scale = new float[]
                    {
                0.75f,
                0.75f,
                0.75f,
                0.75f,
                0.75f
                    };
                    float offsetX = -40f;
                    float offsetY = -30f;
                    spriteBatch.Draw(this._assets[20], new Vector2(88 + this.power_selected * 77 + offsetX, 695f + offsetY), null, Color.White, this.rotation, new Vector2(this._assets[20].Width / 2, this._assets[20].Height / 2), 0.6f, SpriteEffects.None, 0.0f);
                    spriteBatch.Draw(this._assets[14 + this.power_selected], new Vector2(88 + this.power_selected * 77 + offsetX, 695f + offsetY), null, Color.White, 0.0f, new Vector2(this._assets[14 + this.power_selected].Width / 2, this._assets[14 + this.power_selected].Height / 2), scale[this.power_selected], SpriteEffects.None, 0.0f);
                }
                spriteBatch.Draw(_assets[14 + this.power_selected], new Vector2(75, 110), null, Color.White, 0, new Vector2(this._assets[14 + this.power_selected].Width / 2, this._assets[14 + this.power_selected].Height / 2), 1f, SpriteEffects.None, 0.0f);
                spriteBatch.DrawString(NEW_FONT, _power_titles[power_selected], new Vector2(150, 55), Color.Yellow, 0.0f, new Vector2(0.0f, 0.0f), 0.6f, SpriteEffects.None, 0.0f);
                string[] descriptionLines = this._power_description[this.power_selected].Split(new char[]
                {
                '#'
                });
                for (int i = 0; i < descriptionLines.Length; i++)
                {
                    spriteBatch.DrawString(NEW_FONT, descriptionLines[i], new Vector2(160f, 105 + i * 30), Color.White, 0.0f, new Vector2(0.0f, 0.0f), 0.4f, SpriteEffects.None, 0.0f);
                }
            }
        }

        /// <summary>
        /// Returns true when the cell string exactly matches one of the caged kinds listed. These
        /// are cage blocks, toys, blast pieces, jars and a few specials. Board passes check it only
        /// after CheckForFixed fails, and any other string, including "Fixed_Cage_Ice", gives
        /// false.
        /// </summary>
        private bool CheckForCage(int i, int j)
        {
            if (_matrix[i, j] == "Fixed_Cage1_Block1" || _matrix[i, j] == "Fixed_Cage1_Block2" || _matrix[i, j] == "Fixed_Cage1_Block3" || _matrix[i, j] == "Fixed_Cage1_Block4" || _matrix[i, j] == "Fixed_Cage1_Block5" || _matrix[i, j] == "Fixed_Cage1_Block6" || _matrix[i, j] == "Fixed_Toy_One" || _matrix[i, j] == "Fixed_Toy_Two" || _matrix[i, j] == "Fixed_Toy_Three" || _matrix[i, j] == "Fixed_Toy_Four" || _matrix[i, j] == "Fixed_Bomb_Blast" || _matrix[i, j] == "Fixed_Horizontal_Blast" || _matrix[i, j] == "Fixed_Vertical_Blast" || _matrix[i, j] == "Fixed_Beach" || _matrix[i, j] == "Fixed_Easter_Egg" || _matrix[i, j] == "Fixed_Pig_Bank" || _matrix[i, j] == "Fixed_Color_Blast_1" || _matrix[i, j] == "Fixed_Color_Blast_2" || _matrix[i, j] == "Fixed_Color_Blast_3" || _matrix[i, j] == "Fixed_Color_Blast_4" || _matrix[i, j] == "Fixed_Color_Blast_5" || _matrix[i, j] == "Fixed_Color_Blast_6" || _matrix[i, j] == "Fixed_Jar1" || _matrix[i, j] == "Fixed_Jar2" || _matrix[i, j] == "Fixed_Jar3" || _matrix[i, j] == "Fixed_Jar4" || _matrix[i, j] == "Fixed_Jar5" || _matrix[i, j] == "Fixed_Jar6" || _matrix[i, j] == "Fixed_Thief_Pig" || _matrix[i, j] == "Fixed_Crab" || _matrix[i, j] == "Fixed_Pumpkin_One")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true for the bricks, metal and gum kinds listed, which are drawn straight from
        /// their mapping entry. "Fixed_Ice" is not in the list and does not start with 'M', so the
        /// piece pass skips it and only the ice pass draws it.
        /// </summary>
        private bool CheckForFixed(int i, int j)
        {
            if (_matrix[i, j] == "Fixed_Brick" || _matrix[i, j] == "Fixed_Metal" || _matrix[i, j] == "Fixed_Brick_Layer_One" || _matrix[i, j] == "Fixed_Brick_Layer_Two" || _matrix[i, j] == "Fixed_Brick_Layer_Three" || _matrix[i, j] == "Fixed_Brick_Block1" || _matrix[i, j] == "Fixed_Brick_Layer_Four" || _matrix[i, j] == "Fixed_Brick_Block2" || _matrix[i, j] == "Fixed_Brick_Block3" || _matrix[i, j] == "Fixed_Brick_Block4" || _matrix[i, j] == "Fixed_Brick_Block5" || _matrix[i, j] == "Fixed_Brick_Block6" || _matrix[i, j] == "Fixed_Gum")
            {
                return true;
            }
            return false;
        }
    }
}
