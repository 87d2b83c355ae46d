/*
 * Runs one colour-cube or wand effect as a frame-driven state machine, updated from
 * GamePlay._list_of_color_blast with its own index so it can remove itself. The constructor
 * records every Move_Block of the colour. Update then flies the wand in, strikes one recorded cell
 * every other frame, pauses 20 frames and fires the whole set once. It stays in the list until
 * GamePlay's bullet and merge-power lists are empty. Draw shows lightning to each struck cell, and
 * DrawOverRing shows the wand, until firing.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Shared;

namespace Toy_Blast.Code_Files
{
    /// <summary>
    /// Colour cube and magic wand: lightning strikes every cube of one colour, one after another.
    /// The struck cubes then go, or with a change they first turn into rockets or bombs, which then
    /// all fire. The magic wand first flies from its tray slot to the tapped cube.
    /// </summary>
    class Color_Blast
    {
        /// <summary>
        /// Set only by the wand constructor.
        /// </summary>
        public bool is_ring_tool;
        int _row, _col;
        string _change;
        Vector2 _origin, _wand;
        List<Point> _cells = new List<Point>();
        /// <summary>
        /// Cells struck so far; Draw shows lightning for exactly these.
        /// </summary>
        int _struck;
        int _timer;
        /// <summary>
        /// Stops the firing from repeating on the frames spent waiting for the fired specials to
        /// finish.
        /// </summary>
        bool _fired;

        public Color_Blast(int row, int col, string color, string change)
        {
            _row = row;
            _col = col;
            _change = change;
            _origin = new Vector2(GamePlay.leftGap + col * GamePlay.imageWidth + GamePlay.imageWidth / 2, GamePlay.upperGap + row * GamePlay.imageHeight + GamePlay.imageHeight / 2);
            _wand = _origin;
            // The tapped cube itself goes at once.
            if (GamePlay._matrix[row, col].StartsWith("Move_Color_Blast"))
            {
                GamePlay._matrix[row, col] = "Blank";
            }
            for (int i = 0; i < GamePlay.rows; i++)
            {
                for (int j = 0; j < GamePlay.cols; j++)
                {
                    // Both tests must hold; with an empty colour EndsWith is always true, so every
                    // Move_Block would be collected.
                    if (GamePlay._matrix[i, j].StartsWith("Move_Block") && GamePlay._matrix[i, j].EndsWith(color))
                    {
                        _cells.Add(new Point(i, j));
                    }
                }
            }
            AudioManager.PlaySound("MagnetShoot");
        }

        /// <summary>
        /// Without a change, struck cubes are only removed. The wand starts at start instead of on
        /// the cube, which gives Update a flight to run; the other constructor puts _wand on
        /// _origin, so no flight happens.
        /// </summary>
        public Color_Blast(Vector2 start, int row, int col, string color, int delay, bool canTypeChange) : this(row, col, color, "")
        {
            is_ring_tool = true;
            _wand = start;
        }

        public void Update(int index)
        {
            // The wand flies to the cube first, a fifth of the way left each frame.
            if (Vector2.Distance(_wand, _origin) > 2)
            {
                // From 100 pixels away the gap goes 80, 64, 51.2 and so on, closing to within 2
                // after 18 frames.
                _wand = Vector2.Lerp(_wand, _origin, 0.2f);
                return;
            }
            // Snaps exactly onto the cube so the lightning starts from its centre.
            _wand = _origin;
            _timer++;
            // One cube is struck every other frame; a change turns it into its special at once.
            if (_struck < _cells.Count)
            {
                // _timer reaches 2 and resets to 0 on each strike, so 5 cells take 10 frames.
                if (_timer % 2 == 0)
                {
                    if (_change != "")
                    {
                        Point p = _cells[_struck];
                        GamePlay._matrix[p.X, p.Y] = NewSpecial();
                        GamePlay.Instance._bombMovesMatrix[p.X, p.Y] = -1;
                    }
                    _struck++;
                    _timer = 0;
                }
                return;
            }
            // The last strike reset _timer, so this waits 20 frames after it; with no cells the
            // wait counts from the wand's arrival.
            if (_timer < 20)
                return;
            if (!_fired)
            {
                _fired = true;
                for (int i = 0; i < _cells.Count; i++)
                {
                    int r = _cells[i].X, c = _cells[i].Y;
                    // Reads the cell's current value, so a cell already changed since it was
                    // recorded falls to default and is left alone.
                    switch (GamePlay._matrix[r, c])
                    {
                        case "Move_Horizontal_Blast":
                            GamePlay.Instance.HorizontalGemRowBlast(r, c);
                            break;
                        case "Move_Vertical_Blast":
                            GamePlay.Instance.VerticalGemColumnBlast(r, c);
                            break;
                        case "Move_Bomb_Blast":
                            GamePlay.Instance.BombGemDeletion(r, c, true);
                            break;
                        default:
                            if (_change == "" && GamePlay._matrix[r, c].StartsWith("Move_Block"))
                            {
                                // A throwaway Block, used only for its DeleteBlockFromList.
                                new Block(r, c, "").DeleteBlockFromList(r, c, false);
                            }
                            break;
                    }
                }
            }
            // With a change the blast lasts until the specials it fired are done.
            if (GamePlay.Instance.line_Bullets.Count == 0 && GamePlay.Instance._list_Of_Merge_Power.Count == 0)
            {
                GamePlay.Instance._list_of_color_blast.RemoveAt(index);
            }
        }

        /// <summary>
        /// "Rotor" draws 0 or 1 for a horizontal or vertical rocket, and "Bomb" always gives a
        /// bomb. Any other change draws 0–2, so rockets and bombs each come up a third of the time.
        /// </summary>
        string NewSpecial()
        {
            int pick = GamePlay.ran.Next(_change == "Rotor" ? 2 : 3);
            if (_change == "Bomb" || pick == 2)
                return "Move_Bomb_Blast";
            return pick == 0 ? "Move_Horizontal_Blast" : "Move_Vertical_Blast";
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            if (_fired)
                return;
            Texture2D blank = GamePlay.Instance._animation_assets[6];
            Texture2D light = GamePlay.Instance._animation_assets[7];
            for (int i = 0; i < _struck; i++)
            {
                Vector2 cell = new Vector2(GamePlay.leftGap + _cells[i].Y * GamePlay.imageWidth + GamePlay.imageWidth / 2, GamePlay.upperGap + _cells[i].X * GamePlay.imageHeight + GamePlay.imageHeight / 2);
                Vector2 line = cell - _origin;
                // Stretches the blank texture into a 3-pixel line pivoted at its left middle; a
                // cell 150 pixels right of the origin with a 10-pixel-wide texture gives scale 15
                // and angle 0.
                spriteBatch.Draw(blank, _origin, null, Color.LightCyan * 0.8f, (float)System.Math.Atan2(line.Y, line.X), new Vector2(0, blank.Height / 2f),
                    new Vector2(line.Length() / blank.Width, 3f / blank.Height), SpriteEffects.None, 0f);
                // The glow on each struck cell spans 1.2 cell widths.
                spriteBatch.Draw(light, cell, null, Color.White * 0.8f, 0f, new Vector2(light.Width / 2, light.Height / 2),
                    1.2f * GamePlay.imageWidth / light.Width, SpriteEffects.None, 0f);
            }
        }

        public void DrawOverRing(SpriteBatch spriteBatch)
        {
            if (_fired)
                return;
            Texture2D wand = GamePlay.Instance._assets[17];
            // Drawn at half scale wherever the flight has got to, and hidden once the blast fires.
            spriteBatch.Draw(wand, _wand, null, Color.White, 0f, new Vector2(wand.Width / 2, wand.Height / 2), 0.5f, SpriteEffects.None, 0f);
        }
    }
}
