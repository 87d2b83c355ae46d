/*
 * Draws the board's cells, border corners and background patches, works out which cells fall and
 * which new blocks are needed after removals, and starts the blasts (rockets, bombs, colour
 * blasts) that clear cells. All of it reads and writes the shared string grid _matrix, where
 * "Blank" marks an emptied cell and "None" a cell outside the playable shape. The blast methods
 * mostly queue work rather than finish it: they add entries to _listOfMatchedBlock, line_Bullets,
 * _list_Of_Merge_Power or _list_of_color_blast, which other parts of GamePlay process. The bomb
 * methods raise canSetMoveindexMatrix only when no rocket is still in line_Bullets. Several blasts
 * also pop a bubble on the cell they start from, adding a Collect entry only when the level goal
 * asks for bubbles.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MonoGame.Extended.BitmapFonts;
using static MonoGame.Extended.BitmapFonts.BitmapFontExtensions;
using Shared;
using System;
using System.Collections.Generic;
using System.Linq;


using TweenEngine;
using static Shared.Utils;
using Toy_Blast.Code_Files;

namespace Toy_Blast
{
    sealed partial class GamePlay
    {
		/// <summary>
		/// Draws cell (i, j) centred in its grid slot at leftGap + j * imageWidth + imageWidth / 2
		/// and the matching vertical position. The branches are tested in order: a toy first, then
		/// a timer bomb (_bombMovesMatrix not -1), then a crystal, then the crab, then everything
		/// else. Because of this order, a toy cell never shows a timer even if it has a move count.
		/// </summary>
		private void GemsTypeDraw(int i, int j)
        {
			// The prefixed name is used only in the final branch, and only when _sprites has it.
			// Otherwise the plain image_name from the mapping is drawn.
			string img_name = _block_type_matrix[i, j] + _image_mapping_data[_matrix[i, j]].image_name;
			int texture_index = _image_mapping_data[_matrix[i, j]].texture_index;
			float scale = _image_mapping_data[_matrix[i, j]].scale * scale_for_orientation;
			if (_is_toy_matrix[i, j])
			{
				spriteBatch.Draw(LevelPage.Instance._textures[texture_index],
							 Vector2(leftGap + j * imageWidth + imageWidth / 2, upperGap + i * imageHeight + imageHeight / 2),
							 _sprites[_image_mapping_data[_matrix[i, j]].image_name]._source,
							 Color.White, _sprites[_image_mapping_data[_matrix[i, j]].image_name].angle, _sprites[_image_mapping_data[_matrix[i, j]].image_name].center, scale, SpriteEffects.None, 0);
			}
			else if (_bombMovesMatrix[i, j] != -1)
			{
				// Timer bombs always use texture slot 13 and a fixed 0.52 scale instead of the
				// mapping's texture and scale.
				img_name = "Timer_" + _image_mapping_data[_matrix[i, j]].image_name;
				texture_index = 13;
				spriteBatch.Draw(LevelPage.Instance._textures[texture_index],
							Vector2(leftGap + j * imageWidth + imageWidth / 2, upperGap + i * imageHeight + imageHeight / 2),
							_sprites[img_name]._source,
							Color.White, _sprites[img_name].angle, _sprites[img_name].center, 0.52f * scale_for_orientation, SpriteEffects.None, 0);

				String time = _bombMovesMatrix[i, j].ToString();
				// The last character of the cell name is parsed as a digit and used, minus one, to
				// pick the text colour. A name ending in '3' uses
				// _timer_bomb_moves_color_actual[2]. A name that does not end in a digit would
				// make Convert.ToInt32 throw.
				int index = Convert.ToInt32(_matrix[i, j][_matrix[i, j].Length - 1].ToString());

				// With 5 or fewer moves left, the count is drawn with the extra scale_bomb_effect
				// factor and isBomb_available is raised.
				if (_bombMovesMatrix[i, j] <= 5)
				{
					// This flag is only ever set to true here. It stays raised while any timer
					// with 5 or fewer moves is drawn, and anything that lowers it lies outside
					// this method.
					isBomb_available = true;

					// The text is centred in the cell using its scaled measured size, then pushed
					// 12 * scale_for_orientation down. For example, with imageWidth 80, a measured
					// width of 20 and a total scale of 0.5, the x offset is (80 - 10) / 2 = 35.
					spriteBatch.DrawString(Bitmap_Font, time,
								 Vector2(leftGap + j * imageWidth + (imageWidth - 0.5f * scale_for_orientation * scale_bomb_effect * Bitmap_Font.MeasureString(time).Width) / 2,
										 upperGap + i * imageHeight + (imageHeight - 0.5f * scale_for_orientation * scale_bomb_effect * Bitmap_Font.MeasureString(time).Height) / 2 + 12 * scale_for_orientation),
								 _timer_bomb_moves_color_actual[index - 1], 0, new Vector2(0, 0), 0.5f * scale_for_orientation * scale_bomb_effect, SpriteEffects.None, 0);
				}
				else
				{
					spriteBatch.DrawString(Bitmap_Font, time,
								 Vector2(leftGap + j * imageWidth + (imageWidth - 0.5f * scale_for_orientation * Bitmap_Font.MeasureString(time).Width) / 2,
										 upperGap + i * imageHeight + (imageHeight - 0.5f * scale_for_orientation * Bitmap_Font.MeasureString(time).Height) / 2 + 12 * scale_for_orientation),
								 _timer_bomb_moves_color_actual[index - 1], 0, new Vector2(0, 0), 0.5f * scale_for_orientation, SpriteEffects.None, 0);
				}
			}
			else if (_matrix[i, j].Contains("Crystal"))
			{
				img_name = _image_mapping_data[_matrix[i, j]].image_name;
				texture_index = _image_mapping_data[_matrix[i, j]].texture_index;
				spriteBatch.Draw(LevelPage.Instance._textures[texture_index],
							 Vector2(leftGap + j * imageWidth + imageWidth / 2, upperGap + i * imageHeight + imageHeight / 2),
							 _sprites[img_name]._source,
							 ColorUpdate(255, 255, 255, 255), _sprites[img_name].angle, _sprites[img_name].center, scale, SpriteEffects.None, 0);

				// An empty _crystal_animation entry means no overlay. Otherwise the overlay sprite
				// is faded by _tweenObject.Location.X, used as an alpha multiplier, and a star is
				// drawn 5 pixels below the cell centre.
				if (_crystal_animation[i, j] != "")
                {
					img_name = _image_mapping_data[_crystal_animation[i, j]].image_name;
					texture_index = _image_mapping_data[_crystal_animation[i, j]].texture_index;
					spriteBatch.Draw(LevelPage.Instance._textures[texture_index],
							 Vector2(leftGap + j * imageWidth + imageWidth / 2, upperGap + i * imageHeight + imageHeight / 2),
							 _sprites[img_name]._source,
							 Color.White * _tweenObject.Location.X, _sprites[img_name].angle, _sprites[img_name].center, scale, SpriteEffects.None, 0);

					spriteBatch.Draw(_crystal_star._image,
									   Vector2(leftGap + j * imageWidth + imageWidth / 2, upperGap + i * imageHeight + imageHeight / 2 + 5),
									   null, _crystal_star.getColor(), MathHelper.ToRadians(_crystal_star.getRotation()),
									   Vector2(_crystal_star._image.Width / 2, _crystal_star._image.Height / 2), _crystal_star.getScale(),
									   SpriteEffects.None, 0f);
				}
			}
			else if (_matrix[i, j] == "Move_Crab")
			{
				// The crab cell ignores the mapping entirely and draws the _butter_fly animation
				// at a fixed 0.84 scale.
				_butter_fly.Draw(spriteBatch, 0.0f, Vector2(leftGap + j * imageWidth + imageWidth / 2, upperGap + i * imageHeight + imageHeight / 2), 0.84f);
			}
			else
            {
				if (_sprites.ContainsKey(img_name))
				{
					spriteBatch.Draw(LevelPage.Instance._textures[texture_index],
							 Vector2(leftGap + j * imageWidth + imageWidth / 2, upperGap + i * imageHeight + imageHeight / 2),
							 _sprites[img_name]._source,
							 Color.White, _sprites[img_name].angle, _sprites[img_name].center, scale, SpriteEffects.None, 0);
				}
				else
				{
					spriteBatch.Draw(LevelPage.Instance._textures[texture_index],
								 Vector2(leftGap + j * imageWidth + imageWidth / 2, upperGap + i * imageHeight + imageHeight / 2),
								 _sprites[_image_mapping_data[_matrix[i, j]].image_name]._source,
								 Color.White, _sprites[_image_mapping_data[_matrix[i, j]].image_name].angle, _sprites[_image_mapping_data[_matrix[i, j]].image_name].center, scale, SpriteEffects.None, 0);
				}
			}		
		}


		/// <summary>
		/// Draws a tile by its name at a given centre. bomb_count of -1 means no timer bomb. There
		/// is no toy or crab branch and no scale_bomb_effect scaling here.
		/// </summary>
		private void GemsTypeDrawForNoMoreMatch(String matrixIndex, int row, int col, Vector2 _position, int bomb_count)
        {
			// _position is already the cell centre, so sprites are drawn straight at it.
			string img_name = _image_mapping_data[matrixIndex].image_name;
			int texture_index = _image_mapping_data[matrixIndex].texture_index;
			float scale = _image_mapping_data[matrixIndex].scale * scale_for_orientation;

			if (bomb_count != -1)
			{
				img_name = "Timer_" + _image_mapping_data[matrixIndex].image_name;
				texture_index = 13;
				spriteBatch.Draw(LevelPage.Instance._textures[texture_index],
							_position,
							_sprites[img_name]._source,
							Color.White, _sprites[img_name].angle, _sprites[img_name].center, 0.52f * scale_for_orientation, SpriteEffects.None, 0);

				String time = bomb_count.ToString();
				int index = Convert.ToInt32(matrixIndex[matrixIndex.Length - 1].ToString());

				// This reuses the grid-slot centring formula and then subtracts half a cell in
				// each direction. That turns the top-left-based offset into one measured from the
				// centre in _position.
				spriteBatch.DrawString(Bitmap_Font, time,
							 _position + new Vector2((imageWidth - 0.5f * scale_for_orientation * Bitmap_Font.MeasureString(time).Width) / 2 - imageWidth / 2,
													 (imageHeight - 0.5f * scale_for_orientation * Bitmap_Font.MeasureString(time).Height) / 2 + 12 * scale_for_orientation - imageHeight / 2),
							 _timer_bomb_moves_color_actual[index - 1], 0, new Vector2(0, 0), 0.5f * scale_for_orientation, SpriteEffects.None, 0);
			}
			else if (matrixIndex.Contains("Crystal"))
			{
				img_name = _image_mapping_data[matrixIndex].image_name;
				texture_index = _image_mapping_data[matrixIndex].texture_index;
				// Crystals drawn here get only the base sprite, with no overlay or star.
				spriteBatch.Draw(LevelPage.Instance._textures[texture_index],
							 _position,
							 _sprites[img_name]._source,
							 ColorUpdate(255, 255, 255, 255), _sprites[img_name].angle, _sprites[img_name].center, scale, SpriteEffects.None, 0);
			}
			else
            {
				spriteBatch.Draw(LevelPage.Instance._textures[texture_index],
							 _position,
							 _sprites[img_name]._source,
							 Color.White, _sprites[img_name].angle, _sprites[img_name].center, scale, SpriteEffects.None, 0);
			}
		}



		/// <summary>
		/// Blank cells draw nothing, and every other value, including "None", goes to GemsTypeDraw.
		/// </summary>
		private void DrawGems(int i, int j)
		{
			if (_matrix[i, j] != "Blank")
			{
				GemsTypeDraw(i, j);
				
			}
		}

		/// <summary>
		/// Scratch gap counter shared by the passes of SetMoveIndexMatrix, and reset before each
		/// use.
		/// </summary>
		int countGap;
		/// <summary>
		/// Simulates gravity on temp_calculation_matrix, a copy of _matrix, to find which cells
		/// fall and how far. Each falling source cell is recorded once in
		/// _list_of_new_created_blocks and blanked in _matrix. Then every slot still empty in the
		/// simulation that has no cell starting with "F" above it is added as a fresh block. When
		/// nothing was listed, the static gap table is cleared and ReArrangeMatrix runs directly.
		/// </summary>
		private void SetMoveIndexMatrix(GameTime gametime)
		{
			for (int i = rows - 1; i >= 0; i--)
			{
				for (int j = 0; j < cols; j++)
				{
					temp_calculation_matrix[i, j] = _matrix[i, j];
					// A value of -2 marks a cell as unprocessed. 0 marks a blank slot stopped by
					// an "F" cell above it. countGap + 10 marks a source cell and stores its fall
					// distance.
					temp_move_index_matrix[i, j] = -2;
				}
			}

			// The outer loop runs rows times. Each pass settles at most one gap per column (the
			// lowest unprocessed Blank), so a column with several gaps needs several passes.
			for (int i = 0; i < rows; i++)
			{
				Boolean isUpdated = false;
				for (int j = 0; j < cols; j++)
				{
					isUpdated = false;
					for (int k = rows - 1; k >= 0; k--)
					{
						if (temp_calculation_matrix[k, j] == "Blank" && temp_move_index_matrix[k, j] == -2)
						{
							countGap = 1;
							// Walks upward from the gap and counts blank and "None" cells until
							// the first real cell. For example, with a gap at row 5, a blank at
							// row 4 and a block at row 3, countGap ends at 2.
							for (int l = k - 1; l >= 0; l--)
							{
								if (temp_calculation_matrix[l, j] == "Blank" || temp_calculation_matrix[l, j] == "None")
								{
									countGap++;
								}
								else
								{
									// A cell whose name starts with "F" stops the fall. The gap is
									// marked 0, so later passes skip it.
									if ((temp_calculation_matrix[l, j][0].ToString()) == "F")
									{
										temp_move_index_matrix[k, j] = 0;
										break;
									}
									else
									{
										// InNewElements returns true when the cell is already
										// listed. This adds each source cell once, records how far
										// it falls, and blanks it in _matrix while the temp copy
										// keeps simulating.
										if (!InNewElements(l, j))
										{
											_list_of_new_created_blocks.Add(new NewBlock(l, j, countGap, true));
											_matrix[l, j] = "Blank";
										}
										
										// Adding 10 keeps the value clear of 0 and -2. The apply
										// step reads the distance back with % 10, so in the
										// example above 12 % 10 = 2 moves row 3 to row 5.
										temp_move_index_matrix[l, j] = countGap + 10;
										break;
									}
								}
							}
							// If the upward scan finds no real cell, the gap keeps -2 and is found
							// again on the next pass.
							isUpdated = true;
							break;
						}
						if (isUpdated)
							break;
					}
				}
				for (int k = rows - 1; k >= 0; k--)
				{
					for (int l = 0; l < cols; l++)
					{
						if (temp_move_index_matrix[k, l] != 0 && temp_move_index_matrix[k, l] != -2)
						{
							// Only cells whose name starts with "M" are moved in the simulation,
							// and only onto a slot that is still Blank. After the move the source
							// is reset to -2 and becomes a new gap for the next pass.
							if ((temp_calculation_matrix[k, l][0].ToString()) == "M" && temp_calculation_matrix[k + temp_move_index_matrix[k, l] % 10, l] == "Blank")
							{
								temp_calculation_matrix[k + temp_move_index_matrix[k, l] % 10, l] = temp_calculation_matrix[k, l];
								temp_calculation_matrix[k, l] = "Blank";
								temp_move_index_matrix[k, l] = -2;
							}
						}
					}
				}
			}
			// Whatever is still Blank after all passes has nothing left above it to fall in. It
			// gets a new block with a gap of 1, unless an "F" cell sits above it in _matrix or the
			// slot is already listed.
			for (int k = rows - 1; k >= 0; k--)
			{
				for (int l = 0; l < cols; l++)
				{

					if (temp_calculation_matrix[k, l] == "Blank")
					{
						countGap = 1;
						if (!isFixedAvailable_In_Col(k, l) && !InNewElements(k, l))
						{
							_list_of_new_created_blocks.Add(new NewBlock(k, l, countGap, false));
						}
					}
				}
			}
			// An empty list means nothing falls and nothing spawns. The tween phase is skipped and
			// the board is rearranged at once.
			if (_list_of_new_created_blocks.Count == 0)
			{
				for (int i = 0; i < NewBlock._gap.Length; i++)
				{
					NewBlock._gap[i] = 0;
				}
				ReArrangeMatrix(gametime);
				isUpdateTween = false;
			}
		}

		/// <summary>
		/// Compares the given cell with each listed block's final_row and final_col. This is a
		/// linear scan over _list_of_new_created_blocks.
		/// </summary>
		private bool InNewElements(int row, int col)
		{
			for (int i = 0; i < _list_of_new_created_blocks.Count; i++)
			{
				if (row == _list_of_new_created_blocks[i].final_row && col == _list_of_new_created_blocks[i].final_col)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Looks only at rows strictly above _row in the live _matrix, not in the simulation copy.
		/// It returns true on the first name starting with "F".
		/// </summary>
		private bool isFixedAvailable_In_Col(int _row, int _col)
		{
			for (int j = _row - 1; j >= 0; j--)
			{
				if ((_matrix[j, _col][0].ToString()) == "F")
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Starts a tween on _tweenObject towards pos, on screenManager.tweenManager, with a style
		/// chosen by type. Type 0 grows the scale by 0.5 and back over 1 second while moving for 1
		/// second, with a delay of delay * 5 / 100. Type 2 moves for 0.5 seconds after delay. Type
		/// 3 moves for 0.1 seconds at once. Type 4 pulses for 1.5 seconds, spins 720 degrees and
		/// moves for 1.5 seconds, with a delay of delay * 10 / 100. Any other type snaps to scale
		/// 0.2 and then moves like type 2.
		/// </summary>
		public void UpdateTween(TweenAccesors.TweenTexture2D _tweenObject, Vector2 pos, Vector2 current, float delay, int type = 0)
		{
			if (type == 0)
			{
				// The outer parallel runs the scale sequence (up, then back to _final_scale)
				// alongside the position tween. The scale target is read from the object's current
				// scale when this call is made.
				Timeline.createParallel().beginParallel().beginSequence()
					   .push(Tween.to(_tweenObject, (int)TweenTexture2DValues.SCALE, 0.5f).target(_tweenObject.getScaleX() + 0.5f,
					   _tweenObject.getScaleY() + 0.5f).ease(TweenEquations.easeNone))
					   .push(Tween.to(_tweenObject, (int)TweenTexture2DValues.SCALE, 0.5f).target(_tweenObject._final_scale,
					   _tweenObject._final_scale).ease(TweenEquations.easeNone))
					   .end()
					   .push(Tween.to(_tweenObject, (int)TweenTexture2DValues.POSITION, 1).target(pos.X, pos.Y).ease(TweenEquations.easeInBack))
					   .end()
					   .Delay(delay * 5 / 100).start(screenManager.tweenManager);
			}
			else if (type == 3)
            {
				Tween.to(_tweenObject, (int)TweenTexture2DValues.POSITION, 0.1f).target(pos.X, pos.Y).ease(TweenEquations.easeInBack).start(screenManager.tweenManager);
			}
			else if (type == 2)
            {
				Tween.to(_tweenObject, (int)TweenTexture2DValues.POSITION, 0.5f).target(pos.X, pos.Y).ease(TweenEquations.easeInBack).Delay(delay).start(screenManager.tweenManager);
			}
			else if (type == 4)
			{
				Timeline.createParallel().beginParallel().beginSequence()
					   .push(Tween.to(_tweenObject, (int)TweenTexture2DValues.SCALE, 0.75f).target(_tweenObject.getScaleX() + 0.5f,
					   _tweenObject.getScaleY() + 0.5f).ease(TweenEquations.easeNone))
					   .push(Tween.to(_tweenObject, (int)TweenTexture2DValues.SCALE, 0.75f).target(_tweenObject._final_scale,
					   _tweenObject._final_scale).ease(TweenEquations.easeNone))
					   .end()
					   .push(Tween.to(_tweenObject, (int)TweenTexture2DValues.ROTATION, 1.5f).target(MathHelper.ToRadians(720)).ease(TweenEquations.easeNone))
					   .push(Tween.to(_tweenObject, (int)TweenTexture2DValues.POSITION, 1.5f).target(pos.X, pos.Y).ease(TweenEquations.easeInBack))
					   .end()
					   .Delay(delay * 10 / 100).start(screenManager.tweenManager);
			}
            else
            {
				// Tween.set applies the 0.2 scale immediately. The move still waits for the full
				// delay.
				Tween.set(_tweenObject, (int)TweenTexture2DValues.SCALE).target(0.2f, 0.2f).start(screenManager.tweenManager);
				Tween.to(_tweenObject, (int)TweenTexture2DValues.POSITION, 0.5f).target(pos.X, pos.Y).ease(TweenEquations.easeInBack).Delay(delay).start(screenManager.tweenManager);
			}
		}

		/// <summary>
		/// Repaints the background image over the area above the grid, every "None" cell, and the
		/// strip left of the grid. Each source rectangle is offset by the same amounts as its
		/// destination, so each patch lines up with the background at that spot.
		/// </summary>
		private void DrawImage()
		{
			spriteBatch.Draw(gameBackground, Rectangle(0, 0, Device_Width, upperGap),
									Rectangle(gameBackgroundSource.X, gameBackgroundSource.Y, Device_Width, upperGap), Color.White);
			for (int i = 0; i < rows; i++)
			{
				for (int j = 0; j < cols; j++)
				{
					if (_matrix[i, j] == "None")
					{
						spriteBatch.Draw(gameBackground, Rectangle(leftGap + j * imageWidth, upperGap + i * imageHeight, imageWidth, imageHeight),
								Rectangle(gameBackgroundSource.X + leftGap + j * imageWidth, gameBackgroundSource.Y + upperGap + i * imageHeight, imageWidth, imageHeight), Color.White);
					}
				}
			}
			spriteBatch.Draw(gameBackground, Rectangle(0, upperGap, leftGap, imageHeight * rows),
									Rectangle(gameBackgroundSource.X, gameBackgroundSource.Y + upperGap, leftGap, imageHeight * rows), Color.White);
		}

		/// <summary>
		/// Three full passes over the grid, so all corners are drawn before any border and all
		/// borders before any piece above them. Merging the loops would change this layering.
		/// </summary>
		private void DrawSides()
        {
			for (int i = 0; i < rows; i++)
			{
				for (int j = 0; j < cols; j++)
				{
					DrawCorner(i, j);
				}
			}

			for (int i = 0; i < rows; i++)
			{
				for (int j = 0; j < cols; j++)
				{
					DrawBorder(i, j);
				}
			}

			for (int i = 0; i < rows; i++)
			{
				for (int j = 0; j < cols; j++)
				{
					DrawAboveBorder(i, j);
				}
			}
		}

		/// <summary>
		/// Draws corner pieces for borderMatrix_above[i, j]. Pieces on the right or bottom edge are
		/// pulled back by corner_adjust (5 pixels) so they end on the cell edge. The "_Out" pieces
		/// sit outside the cell, shifted 5 pixels up or left past the top and left edges. Combined
		/// names draw two or four pieces, and any other value, including "None", draws nothing.
		/// </summary>
		private void DrawAboveBorder(int i, int j)
		{
			int corner_adjust = 5;
			if(borderMatrix_above[i, j] == "Left_Up")
            {               
				spriteBatch.Draw(textCorner[8], Vector2(leftGap + j * imageWidth,
					upperGap + i * imageHeight), _border_Color);
			}
			else if (borderMatrix_above[i, j] == "Left_Down")
			{
				spriteBatch.Draw(textCorner[11], Vector2(leftGap + j * imageWidth,
					upperGap + (i + 1) * imageHeight - corner_adjust), _border_Color);
			}
			else if (borderMatrix_above[i, j] == "Right_Up")
			{
				spriteBatch.Draw(textCorner[9], Vector2(leftGap + (j + 1) * imageWidth - corner_adjust,
					upperGap + i * imageHeight), _border_Color);
			}
			else if (borderMatrix_above[i, j] == "Right_Down")
			{
				spriteBatch.Draw(textCorner[10], Vector2(leftGap + (j + 1) * imageWidth - corner_adjust,
					upperGap + (i + 1) * imageHeight - corner_adjust), _border_Color);
			}
			else if (borderMatrix_above[i, j] == "Left_Up_Out")
			{
				spriteBatch.Draw(textCorner[0], Vector2(leftGap + (j ) * imageWidth - corner_adjust,
					upperGap + (i ) * imageHeight - corner_adjust), _border_Color);
			}
			else if (borderMatrix_above[i, j] == "Left_Down_Out")
			{
				spriteBatch.Draw(textCorner[3], Vector2(leftGap + (j) * imageWidth - corner_adjust,
					upperGap + (i + 1) * imageHeight), _border_Color);
			}
			else if (borderMatrix_above[i, j] == "Right_Up_Out")
			{
				spriteBatch.Draw(textCorner[1], Vector2(leftGap + (j + 1) * imageWidth,
					upperGap + (i) * imageHeight - corner_adjust), _border_Color);
			}
			else if (borderMatrix_above[i, j] == "Right_Down_Out")
			{
				spriteBatch.Draw(textCorner[2], Vector2(leftGap + (j + 1) * imageWidth,
					upperGap + (i + 1) * imageHeight), _border_Color);
			}
			else if (borderMatrix_above[i, j] == "Left_Corner")
			{
				// Left_Corner draws the same two pieces as Left_Up followed by Left_Down.
				spriteBatch.Draw(textCorner[8], Vector2(leftGap + j * imageWidth,
					upperGap + i * imageHeight), _border_Color);

				spriteBatch.Draw(textCorner[11], Vector2(leftGap + j * imageWidth,
					upperGap + (i + 1) * imageHeight - corner_adjust), _border_Color);
			}
			else if (borderMatrix_above[i, j] == "Right_Corner")
			{
				spriteBatch.Draw(textCorner[9], Vector2(leftGap + (j + 1) * imageWidth - corner_adjust,
					upperGap + i * imageHeight), _border_Color);

				spriteBatch.Draw(textCorner[10], Vector2(leftGap + (j + 1) * imageWidth - corner_adjust,
					upperGap + (i + 1) * imageHeight - corner_adjust), _border_Color);
			}
			else if (borderMatrix_above[i, j] == "Up_Corner")
			{
				spriteBatch.Draw(textCorner[8], Vector2(leftGap + j * imageWidth,
					upperGap + i * imageHeight), _border_Color);

				spriteBatch.Draw(textCorner[9], Vector2(leftGap + (j + 1) * imageWidth - corner_adjust,
					upperGap + i * imageHeight), _border_Color);
			}
			else if (borderMatrix_above[i, j] == "Up_Corner_Out")
			{
				spriteBatch.Draw(textCorner[0], Vector2(leftGap + (j) * imageWidth - corner_adjust,
					upperGap + (i) * imageHeight - corner_adjust), _border_Color);

				spriteBatch.Draw(textCorner[1], Vector2(leftGap + (j + 1) * imageWidth,
					upperGap + (i) * imageHeight - corner_adjust), _border_Color);
			}
			else if (borderMatrix_above[i, j] == "Down_Corner_Out")
			{
				spriteBatch.Draw(textCorner[3], Vector2(leftGap + (j) * imageWidth - corner_adjust,
					upperGap + (i + 1) * imageHeight), _border_Color);

				spriteBatch.Draw(textCorner[2], Vector2(leftGap + (j + 1) * imageWidth,
					upperGap + (i + 1) * imageHeight), _border_Color);
			}
			else if (borderMatrix_above[i, j] == "Down_Corner")
			{
				spriteBatch.Draw(textCorner[11], Vector2(leftGap + j * imageWidth,
					upperGap + (i + 1) * imageHeight - corner_adjust), _border_Color);

				spriteBatch.Draw(textCorner[10], Vector2(leftGap + (j + 1) * imageWidth - corner_adjust,
					upperGap + (i + 1) * imageHeight - corner_adjust), _border_Color);
			}
			else if (borderMatrix_above[i, j] == "All_Corner")
			{
				spriteBatch.Draw(textCorner[8], Vector2(leftGap + j * imageWidth,
					upperGap + i * imageHeight), _border_Color);

				spriteBatch.Draw(textCorner[9], Vector2(leftGap + (j + 1) * imageWidth - corner_adjust,
					upperGap + i * imageHeight), _border_Color);

				spriteBatch.Draw(textCorner[10], Vector2(leftGap + (j + 1) * imageWidth - corner_adjust,
					upperGap + (i + 1) * imageHeight - corner_adjust), _border_Color);

				spriteBatch.Draw(textCorner[11], Vector2(leftGap + j * imageWidth,
					upperGap + (i + 1) * imageHeight - corner_adjust), _border_Color);
			}
		}

		/// <summary>
		/// Copies _matrix into borderMatrix and clears every above-border entry to "None", which
		/// DrawAboveBorder draws nothing for.
		/// </summary>
		private void InitializeBorderMatrix()
        {
			for (int i = 0; i < rows; i++)
			{
				for (int j = 0; j < cols; j++)
				{
					borderMatrix[i, j] = _matrix[i, j];
					borderMatrix_above[i, j] = "None";
				}
			}
		}

		/// <summary>
		/// Queues every real cell in the column that is not already matched. Each entry is tagged
		/// with the current bullet_number, so the caller must raise bullet_number first, as
		/// VerticalGemColumnBlast does (bullet 3 gives "Vertical_Blast3").
		/// </summary>
		private void VerticalGemColumnDeletion(int col)
		{
			for (int i = 0; i < rows; i++)
			{
				if ( _matrix[i, col] != "None"
					 && _matrix[i, col] != "Blank" && !InMatchedBlocks(i, col))
				{
					_listOfMatchedBlock.Add(new Block(i, col, "Vertical_Blast" + bullet_number));
				}
			}
		}

		/// <summary>
		/// Adds a vertical rocket with a new bullet number, queues the whole column for removal,
		/// and pops a bubble on the starting cell.
		/// </summary>
		public void VerticalGemColumnBlast(int row, int col, Boolean withBomb = false, Boolean is_show_rocket = true,
			Boolean _isCreateFog = true, int _rocket = 8, Boolean can_blank = true, Boolean is_check_for_collect = true)
		{
			bullet_number += 1;
			line_Bullets.Add(new Pet_Blast_Rescue.Script.Code_Files.Rocket("V", row, col, bullet_number, is_show_rocket, _isCreateFog, _rocket, can_blank, is_check_for_collect));
			VerticalGemColumnDeletion(col);

			int collect_index = -1;
			// The bubble animation is always queued and the flag cleared, even when the goal does
			// not count bubbles. Clearing the flag keeps the cell from popping twice.
			if (_Bubble_matrix[row, col] == true)
			{
				if (ResourcesToCollect("Bubble", out collect_index))
				{
					Instance._listOfCollect.Add(new Collect(row, col, collect_index, 13, "Bubble", _image_mapping_data["Bubble"].scale, 0f));
				}

				_xml_animations.Add(new Xml_Animation(row, col, "bubble", true, false));
				_Bubble_matrix[row, col] = false;
			}
		}

		/// <summary>
		/// Same as VerticalGemColumnBlast but for the row. The rocket is tagged "H" and the cells
		/// "Horizontal_Blast" plus the bullet number.
		/// </summary>
		public void HorizontalGemRowBlast(int row, int col, Boolean withBomb = false, Boolean isShowRocket = true,
			Boolean _isCreateFog = true, int _rocket_number = 8, Boolean can_blank = true, Boolean is_check_for_collect = true)
		{
			bullet_number += 1;
			line_Bullets.Add(new Pet_Blast_Rescue.Script.Code_Files.Rocket("H", row, col, bullet_number, isShowRocket, _isCreateFog, _rocket_number, can_blank, is_check_for_collect));

			HorizontalGemRowDeletion(row);

			int collect_index = -1;
			if (_Bubble_matrix[row, col] == true)
			{
				if (ResourcesToCollect("Bubble", out collect_index))
				{
					Instance._listOfCollect.Add(new Collect(row, col, collect_index, 13, "Bubble", _image_mapping_data["Bubble"].scale, 0f));
				}

				_xml_animations.Add(new Xml_Animation(row, col, "bubble", true, false));
				_Bubble_matrix[row, col] = false;
			}
		}

		private void HorizontalGemRowDeletion(int row)
		{
			for (int i = 0; i < cols; i++)
			{
				if ( _matrix[row, i] != "None"
					 && _matrix[row, i] != "Blank" && !InMatchedBlocks(row, i))
				{
					_listOfMatchedBlock.Add(new Block(row, i, "Horizontal_Blast" + bullet_number));
				}
			}
		}

		/// <summary>
		/// The bomb is not detonated here. A "Bomb" merge action is queued, and a cell already in a
		/// merge action is not queued again.
		/// </summary>
		public void BombGemDeletion(int row, int col, Boolean canCheckForCollect)
		{
			// Queued only when InMergedAction is false for this cell. The blast itself runs
			// later through the merge list.
			if (!InMergedAction(row, col))
			{
				_list_Of_Merge_Power.Add(new Toy_Blast.Code_Files.Merge_Power_Action(row, col, "Bomb", "", -1, canCheckForCollect));
			}
		}
		/// <summary>
		/// Clears the 3x3 area around (row, col). Neighbours outside the grid, "None", "Blank",
		/// "Move_Toy" cells and cells already matched are skipped. The centre is blanked directly,
		/// while each other cell is removed through DeleteBlockFromList.
		/// </summary>
		private void BombBlast(int row, int col, Boolean canCheckForCollect)
		{
			small_bomb.PlaySound();
			_listOfSpineAnimations.Add(new SpineAnimation(Vector2(leftGap + col * imageWidth + imageWidth / 2, upperGap + row * imageHeight + imageHeight / 2),
				"tnt_small_effect", "tnt_small_effect", true, false));

			List<Block> remove_blocks_in_list = new List<Block>();
			for (int i = row - 1; i <= row + 1; i++)
			{
				for (int j = col - 1; j <= col + 1; j++)
				{
					if (i >= 0 && i < rows && j >= 0 && j < cols 
						&& _matrix[i, j] != "None" && _matrix[i, j] != "Blank" && !_matrix[i, j].Contains("Move_Toy"))
					{
						// The centre cell is blanked directly rather than queued, and counts
						// toward the goal only when canCheckForCollect is set.
						if (i == row && j == col)
						{
							// The centre counts towards a Move_Bomb_Blast goal only when
							// canCheckForCollect is set. It is blanked either way.
							if (canCheckForCollect)
							{
								int grid_index = -1;
								if (Instance.ResourcesToCollect("Move_Bomb_Blast", out grid_index))
								{
									Instance._listOfCollect.Add(new Collect(row, col, grid_index, 0f, false, false));
								}
							}

							_matrix[row, col] = "Blank";
						}
						else if(!InMatchedBlocks(i, j))
                        {
							remove_blocks_in_list.Add(new Block(i, j, "Bomb_Blast"));
						}
					}
				}
			}

			// Every entry here carries the "Bomb_Blast" tag, so each is deleted and removed. The
			// i-- keeps the index on the element that shifted into the removed slot.
			for (int i = 0; i < remove_blocks_in_list.Count; i++)
			{
				if (remove_blocks_in_list[i].attaching_object == "Bomb_Blast")
				{
					remove_blocks_in_list[i].DeleteBlockFromList(remove_blocks_in_list[i].Row, remove_blocks_in_list[i].Col, false);
					remove_blocks_in_list.RemoveAt(i);
					i--;
				}
			}

			// Movement is only enabled when no rocket is still flying, since line_Bullets may
			// still clear cells.
			if (line_Bullets.Count == 0)
			{
				canSetMoveindexMatrix = true;
			}

			int collect_index = -1;

			if (_Bubble_matrix[row, col] == true)
			{
				if (ResourcesToCollect("Bubble", out collect_index))
				{
					Instance._listOfCollect.Add(new Collect(row, col, collect_index, 13, "Bubble", _image_mapping_data["Bubble"].scale, 0f));
				}

				_xml_animations.Add(new Xml_Animation(row, col, "bubble", true, false));
				_Bubble_matrix[row, col] = false;
			}

		}

		/// <summary>
		/// Clears the 5x5 area around (row, col) under the same filters as BombBlast, except that
		/// the centre is queued like any other cell. Near an edge the area is clipped; at (0, 0)
		/// only the 3x3 block of rows 0 to 2 and columns 0 to 2 is covered.
		/// </summary>
		public void BigBombGemDeletion(int row, int col)
		{
			_listOfSpineAnimations.Add(new SpineAnimation(Vector2(leftGap + col * imageWidth + imageWidth / 2, upperGap + row * imageHeight + imageHeight / 2), 
				"tnt_big_effect", "tnt_big_effect", true, false));

			for (int i = row - 2; i <= row + 2; i++)
			{
				for (int j = col - 2; j <= col + 2; j++)
				{
					if (i >= 0 && i < rows && j >= 0 && j < cols 
						&& _matrix[i, j] != "None" && _matrix[i, j] != "Blank" && !_matrix[i, j].Contains("Move_Toy") && !InMatchedBlocks(i, j))
					{
						_listOfMatchedBlock.Add(new Block(i, j, ""));
					}
				}
			}

			

			// The paired i--, i++ leave i at 0, so each pass handles the first entry and removes
			// it until the list is empty. This also deletes entries other blasts had already
			// placed in _listOfMatchedBlock.
			for (int i = 0; i < _listOfMatchedBlock.Count; i--, i++)
			{
				_listOfMatchedBlock[i].DeleteBlockFromList(_listOfMatchedBlock[i].Row, _listOfMatchedBlock[i].Col, false);
				_listOfMatchedBlock.RemoveAt(i);
			}

			if (line_Bullets.Count == 0)
			{
				canSetMoveindexMatrix = true;
			}

		}

		/// <summary>
		/// Queues a colour blast carrying a change value and pops a bubble on the starting cell, in
		/// the same way as the rocket methods.
		/// </summary>
		private void Color_To_Change_Code(int rowIndex, int colIndex, string change, string color)
        {
			Instance.Initialize_Achievement(26);
			_list_of_color_blast.Add(new Toy_Blast.Code_Files.Color_Blast(rowIndex, colIndex, color, change));

			int collect_index = -1;
			if (_Bubble_matrix[rowIndex, colIndex] == true)
			{
				if (ResourcesToCollect("Bubble", out collect_index))
				{
					Instance._listOfCollect.Add(new Collect(rowIndex, colIndex, collect_index, 13, "Bubble", _image_mapping_data["Bubble"].scale, 0f));
				}

				_xml_animations.Add(new Xml_Animation(rowIndex, colIndex, "bubble", true, false));
				_Bubble_matrix[rowIndex, colIndex] = false;
			}
		}

		/// <summary>
		/// Queues a colour blast with an empty change value, and then does the same bubble handling
		/// as Color_To_Change_Code.
		/// </summary>
		public void ColorBlastCode(int rowIndex, int colIndex, string color, Boolean canTypeChange = false, Boolean isRingToolUse = false)
        {
			_list_of_color_blast.Add(new Toy_Blast.Code_Files.Color_Blast(rowIndex, colIndex, color, ""));

			int collect_index = -1;
			if (_Bubble_matrix[rowIndex, colIndex] == true)
			{
				if (ResourcesToCollect("Bubble", out collect_index))
				{
					Instance._listOfCollect.Add(new Collect(rowIndex, colIndex, collect_index, 13, "Bubble", _image_mapping_data["Bubble"].scale, 0f));
				}

				_xml_animations.Add(new Xml_Animation(rowIndex, colIndex, "bubble", true, false));
				_Bubble_matrix[rowIndex, colIndex] = false;
			}
		}
	}	
}
