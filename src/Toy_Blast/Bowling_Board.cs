/*
 * Models a 2×2 board obstacle that is either a brownie plate filled layer by layer or a coloured
 * bowling board holding ten pins, and draws it. The constructor picks the mode from the colour
 * string: an empty string gives the plate, and any other value is read as a 1-based colour number.
 * CheckForAdjacent handles hits on its four cells. A hit adds a plate layer or knocks off the last
 * pin, then shakes the board. When the plate reaches six layers or no pins are left, it writes
 * "Blank" into all four cells of GamePlay._matrix and returns true. UpdateConfiguration lays the
 * remaining pins out again from the anchor cell, without restoring knocked-off ones.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MonoGame.Extended.BitmapFonts;
using TweenAccesors;
using TweenEngine;
using Toy_Blast.Code_Files;
using Shared;

namespace Toy_Blast
{
    class Bowling_Board : StaticThing
    {
        /// <summary>
        /// Centre of the board, which is the shared corner of its four cells: one cell right of and
        /// one cell below the top-left cell's origin.
        /// </summary>
        private Vector2 position;
        /// <summary>
        /// An empty _pin_color selects plate mode throughout this class; image_pin is set only in
        /// pin mode.
        /// </summary>
        private string _pin_color, image_pin;
        private string _board_image;
        /// <summary>
        /// The four covered cells, top-left first. Index 0 is the anchor that UpdateConfiguration
        /// reads.
        /// </summary>
        private Point[] _listOfPoint = new Point[4];
        /// <summary>
        /// Plate fill level, starting at 0; reaching 6 finishes the plate.
        /// </summary>
        private int cake_layer_count;
        private float board_scale;
        /// <summary>
        /// Set on a plate's counted hit. While it is true, CheckForAdjacent adds no layer, and
        /// nothing in this class sets it back to false.
        /// </summary>
        public bool is_adjacent_touch;

        /// <summary>
        /// Pin draw positions. Pins are knocked off from the end, so list order is also removal
        /// order.
        /// </summary>
        private List<Vector2> _listOfPins = new List<Vector2>();
        /// <summary>
        /// Shake offsets added at draw time, one for the board sprite and one for all pins.
        /// </summary>
        private TweenObject _tween = new TweenObject();
        private TweenObject _tween_pin = new TweenObject();

        public Bowling_Board(int _row, int _col, string _color = "")
        {
            _pin_color = _color;

            // Cell points are stored as (row, col), so X holds the row and Y the column.
            _listOfPoint[0] = new Point(_row, _col);
            _listOfPoint[1] = new Point(_row, _col + 1);
            _listOfPoint[2] = new Point(_row + 1, _col);
            _listOfPoint[3] = new Point(_row + 1, _col + 1);

            if (_color == "")
            {
                // Plate mode sets position here; pin mode gets it from AddPins.
                position = new Vector2(GamePlay.leftGap + (_col + 1) * GamePlay.imageWidth, GamePlay.upperGap + (_row + 1) * GamePlay.imageHeight);
                cake_layer_count = 0;
                _board_image = "brownie_plate_" + cake_layer_count;
                board_scale = 0.64f;
            }
            else
            {
                board_scale = 0.67f;
                // Colour "2" selects index 1 of _blocks_color for the board image.
                _board_image = "Board_" + GamePlay.Instance._blocks_color[Convert.ToInt32(_color) - 1];
                AddPins(_row, _col);
                image_pin = GamePlay.Instance._image_mapping_data["Bowling_Pin" + _color].image_name;
            }
        }

        void Add_Cake(int _row, int _col)
        {
            Vector2 pos = new Vector2(GamePlay.leftGap + _col * GamePlay.imageWidth, GamePlay.upperGap + _row * GamePlay.imageHeight);

            _listOfPins.Add(pos + new Vector2(18.5f, 50));
            _listOfPins.Add(pos + new Vector2(42.5f, 67.5f));
            _listOfPins.Add(pos + new Vector2(70, 51.5f));
            _listOfPins.Add(pos + new Vector2(62, 21));
            _listOfPins.Add(pos + new Vector2(31.5f, 22.5f));
            _listOfPins.Add(pos + new Vector2(62.5f, 40));
            _listOfPins.Add(pos + new Vector2(26, 35));
            _listOfPins.Add(pos + new Vector2(41.5f, 53));
        }

        /// <summary>
        /// Lays out ten pins in rows of 4, 3, 2 and 1, 20 px apart, with each later row starting 10
        /// px further right and 5 px lower so the rows form a centred triangle. With leftGap 0,
        /// imageWidth 80 and col 0, the rows start at X 34, 44, 54 and 64.
        /// </summary>
        void AddPins(int row, int col)
        {
            // Clearing first keeps a repeated call from doubling the pins.
            _listOfPins.Clear();
            position = new Vector2(GamePlay.leftGap + (col + 1) * GamePlay.imageWidth, GamePlay.upperGap + (row + 1) * GamePlay.imageHeight);

            float X = GamePlay.leftGap + col * GamePlay.imageWidth + GamePlay.imageWidth / 2 - 6;
            // imageHeight / 1 is just imageHeight, so the first row sits 3 px above the bottom
            // edge of the top-left cell.
            float Y = GamePlay.upperGap + row * GamePlay.imageHeight + GamePlay.imageHeight / 1 - 3;

            for (int i = 0; i < 4; i++)
            {
                _listOfPins.Add(new Vector2(X, Y));
                X += 20;
            }

            X = GamePlay.leftGap + col * GamePlay.imageWidth + GamePlay.imageWidth / 2 + 4;
            Y += 5;

            for (int i = 0; i < 3; i++)
            {
                _listOfPins.Add(new Vector2(X, Y));
                X += 20;
            }

            X = GamePlay.leftGap + col * GamePlay.imageWidth + GamePlay.imageWidth / 2 + 14;
            Y += 5;

            for (int i = 0; i < 2; i++)
            {
                _listOfPins.Add(new Vector2(X, Y));
                X += 20;
            }

            X = GamePlay.leftGap + col * GamePlay.imageWidth + GamePlay.imageWidth / 2 + 24;
            Y += 5;

            for (int i = 0; i < 1; i++)
            {
                _listOfPins.Add(new Vector2(X, Y));
                X += 20;
            }
        }

        /// <summary>
        /// Uses the same slots as AddPins but stops once it has placed as many pins as the list
        /// held before. The remaining pins therefore fill the first slots in order. With three pins
        /// left, they take the first three slots of the four-pin row, and the method returns before
        /// the second row.
        /// </summary>
        void AddPinsAfterRotate(int row, int col)
        {
            // Must be read before Clear, which sets Count to zero.
            int _pins_count_before = _listOfPins.Count;

            _listOfPins.Clear();
            // Also recomputes position. For a plate, which has no pins, this is the only effect,
            // because the first loop returns at once.
            position = new Vector2(GamePlay.leftGap + (col + 1) * GamePlay.imageWidth, GamePlay.upperGap + (row + 1) * GamePlay.imageHeight);

            float X = GamePlay.leftGap + col * GamePlay.imageWidth + GamePlay.imageWidth / 2 - 6;
            float Y = GamePlay.upperGap + row * GamePlay.imageHeight + GamePlay.imageHeight / 1 - 3;

            for (int i = 0; i < 4; i++)
            {
                if (_listOfPins.Count < _pins_count_before)
                {
                    _listOfPins.Add(new Vector2(X, Y));
                    X += 20;
                }
                else
                    return;
            }

            X = GamePlay.leftGap + col * GamePlay.imageWidth + GamePlay.imageWidth / 2 + 4;
            Y += 5;

            for (int i = 0; i < 3; i++)
            {
                if (_listOfPins.Count < _pins_count_before)
                {
                    _listOfPins.Add(new Vector2(X, Y));
                    X += 20;
                }
                else
                    return;
            }

            X = GamePlay.leftGap + col * GamePlay.imageWidth + GamePlay.imageWidth / 2 + 14;
            Y += 5;

            for (int i = 0; i < 2; i++)
            {
                if (_listOfPins.Count < _pins_count_before)
                {
                    _listOfPins.Add(new Vector2(X, Y));
                    X += 20;
                }
                else
                    return;
            }

            X = GamePlay.leftGap + col * GamePlay.imageWidth + GamePlay.imageWidth / 2 + 24;
            Y += 5;

            for (int i = 0; i < 1; i++)
            {
                if (_listOfPins.Count < _pins_count_before)
                {
                    _listOfPins.Add(new Vector2(X, Y));
                    X += 20;
                }
                else
                    return;
            }
        }

        /// <summary>
        /// Rebuilds the board and pin positions from anchor cell _listOfPoint[0] and keeps the
        /// current pin count.
        /// </summary>
        public void UpdateConfiguration()
        {
            AddPinsAfterRotate(_listOfPoint[0].X, _listOfPoint[0].Y);
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            string _img_name = _board_image;

            // Board sprite from texture 13; its source rectangle, angle and centre are looked up
            // by name, and the shake offset moves it.
            spriteBatch.Draw(GamePlay.Instance._assets[13], position + _tween.Location, GamePlay._sprites[_img_name]._source, Color.White, GamePlay._sprites[_img_name].angle, GamePlay._sprites[_img_name].center, board_scale, SpriteEffects.None, 0);


            if (_pin_color != "")            //Bowling Pin
            {
                // Pins are drawn in list order at a fixed scale of 0.4 and share one shake offset.
                for (int i = 0; i < _listOfPins.Count; i++)
                {
                    _img_name = image_pin;
                    spriteBatch.Draw(GamePlay.Instance._assets[13], _listOfPins[i] + _tween_pin.Location, GamePlay._sprites[_img_name]._source, Color.White, GamePlay._sprites[_img_name].angle, GamePlay._sprites[_img_name].center, 0.4f, SpriteEffects.None, 0);
                }
            }
        }

        /// <summary>
        /// Adjacency checking for bowling pin.
        /// Returns true when all pins of that plates are destroyed.
        /// </summary>
        public bool CheckForAdjacent(int _row, int _col, string _color = "")
        {
            // Only one of the four cells can match; the break at the end of handling stops the
            // scan there.
            for (int i = 0; i < _listOfPoint.Length; i++)
            {
                if (_row == _listOfPoint[i].X && _col == _listOfPoint[i].Y)
                {
                    if (_pin_color == "")
                    {
                        // Only a hit made while the latch is clear adds a layer and shakes the
                        // plate.
                        if (!is_adjacent_touch)
                        {
                            cake_layer_count++;
                            _board_image = "brownie_plate_" + cake_layer_count;

                            // On reaching layer six, asks for a flying collect from the board
                            // centre toward the "Bowling_Pin" goal, but only if ResourcesToCollect
                            // finds that goal.
                            if (cake_layer_count == 6)
                            {
                                int _collect_index = -1;
                                if (GamePlay.Instance.ResourcesToCollect("Bowling_Pin", out _collect_index))
                                {
                                    GamePlay.Instance._listOfCollect.Add(new Collect(position, _collect_index, 13, "brownie_plate_goal", 0.5f));
                                }
                            }

                            is_adjacent_touch = true;

                            // Killing any running tween first keeps an earlier shake from fighting
                            // this one. The board jumps 10 px right and eases back to zero over
                            // 0.3 s; the pins do the same from 15 px over 0.4 s.
                            GamePlay.Instance.screenManager.tweenManager.killTarget(_tween);
                            _tween.Location = new Vector2(10, 0);
                            Tween.to(_tween, (int)GamePlay.TweenObjectValues.POSITION_XY, 0.3f).ease(TweenEquations.easeOutBack).target(0, 0).start(GamePlay.Instance.screenManager.tweenManager);

                            GamePlay.Instance.screenManager.tweenManager.killTarget(_tween_pin);
                            _tween_pin.Location = new Vector2(15, 0);
                            Tween.to(_tween_pin, (int)GamePlay.TweenObjectValues.POSITION_XY, 0.4f).ease(TweenEquations.easeOutBack).target(0, 0).start(GamePlay.Instance.screenManager.tweenManager);
                        }
                    }
                    else
                    {

                        int _collect_index = -1;

                        // An empty hit colour knocks off a pin of any colour, and a matching
                        // colour does too. Any other colour removes nothing but still shakes the
                        // board.
                        if (_color == "")
                        {
                            if (GamePlay.Instance.ResourcesToCollect("Colored_Bowling_Pin", out _collect_index))
                            {
                                GamePlay.Instance._listOfCollect.Add(new Collect(_listOfPins[_listOfPins.Count - 1], _collect_index, 0));
                            }


                            // The last pin is launched as a projectile with random values from
                            // Next(80, 100) and Next(3, 15), which exclude their upper bounds, and
                            // is then removed from the list.
                            GamePlay.Instance.listOfProjectileStone.Add(new ProjectileMotion(image_pin, _listOfPins[_listOfPins.Count - 1].X, _listOfPins[_listOfPins.Count - 1].Y, 1, MainPage.ran.Next(80, 100), MainPage.ran.Next(3, 15), 0));
                            _listOfPins.RemoveAt(_listOfPins.Count - 1);
                        }
                        else if (_color == _pin_color)
                        {
                            if (GamePlay.Instance.ResourcesToCollect("Colored_Bowling_Pin", out _collect_index))
                            {
                                GamePlay.Instance._listOfCollect.Add(new Collect(_listOfPins[_listOfPins.Count - 1], _collect_index, 0));
                            }


                            GamePlay.Instance.listOfProjectileStone.Add(new ProjectileMotion(image_pin, _listOfPins[_listOfPins.Count - 1].X, _listOfPins[_listOfPins.Count - 1].Y, 1, MainPage.ran.Next(80, 100), MainPage.ran.Next(3, 15), 0));
                            _listOfPins.RemoveAt(_listOfPins.Count - 1);
                        }

                        GamePlay.Instance.screenManager.tweenManager.killTarget(_tween);
                        _tween.Location = new Vector2(10, 0);
                        Tween.to(_tween, (int)GamePlay.TweenObjectValues.POSITION_XY, 0.3f).ease(TweenEquations.easeOutBack).target(0, 0).start(GamePlay.Instance.screenManager.tweenManager);

                        GamePlay.Instance.screenManager.tweenManager.killTarget(_tween_pin);
                        _tween_pin.Location = new Vector2(15, 0);
                        Tween.to(_tween_pin, (int)GamePlay.TweenObjectValues.POSITION_XY, 0.4f).ease(TweenEquations.easeOutBack).target(0, 0).start(GamePlay.Instance.screenManager.tweenManager);
                    }

                    // The completion check runs after every matched hit, even one that changed no
                    // layer or pin.
                    if (_pin_color == "")
                    {
                        if (cake_layer_count == 6)
                        {
                            for (int j = 0; j < _listOfPoint.Length; j++)
                            {
                                // Freeing all four matrix cells hands the area back to the grid.
                                GamePlay._matrix[_listOfPoint[j].X, _listOfPoint[j].Y] = "Blank";
                            }

                            return true;
                        }
                    }
                    else
                    {
                        if (_listOfPins.Count == 0)
                        {
                            // Each colour owns three consecutive frame indices, followed by a
                            // fixed tail: colour "2" gives _index 1 and frames 125, 126 and 127.
                            int _index = Convert.ToInt32(_pin_color) - 1;
                            GamePlay.Instance._supernova_particle_effects.Add(new SuperNova_Particle_Effect(0, position, new int[] { 122 + _index * 3, 122 + _index * 3 + 1, 122 + _index * 3 + 2, 141, 140, 141, 141, 140 }));

                            for (int j = 0; j < _listOfPoint.Length; j++)
                            {
                                GamePlay._matrix[_listOfPoint[j].X, _listOfPoint[j].Y] = "Blank";
                            }

                            return true;
                        }
                    }

                    break;
                }
            }

            // Reached when no cell of this board matched, or when the board is not yet finished.
            return false;
        }
    }
}
