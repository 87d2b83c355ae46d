using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using TweenEngine;

namespace Toy_Blast.Code_Files
{
    /// <summary>
    /// A stacker toy on two-by-two cells (anchor 479 at the top left, 489 on the other three):
    /// rings of random level colours on a pole. A match next to it of the topmost ring's colour,
    /// or a blast on it, takes that ring off, at most one a move. With the last ring gone the
    /// pole flies to the "Tube" goal and the four cells empty.
    /// </summary>
    class StackerRing : Shared.StaticThing
    {
        public bool can_remove;
        private bool is_touched;
        // GamePlay.moves when the last ring came off: a tap in the first frame at rest comes
        // before Update clears is_touched, and is a new move all the same.
        private int touched_at = -1;
        private Vector2 position;
        private Point[] _listOfPoint = new Point[4];
        private List<int> rings = new List<int>();
        private TweenAccesors.TweenObject _shake = new TweenAccesors.TweenObject();

        public StackerRing(int _row, int _col, int _rings)
        {
            _listOfPoint[0] = new Point(_row, _col);
            _listOfPoint[1] = new Point(_row, _col + 1);
            _listOfPoint[2] = new Point(_row + 1, _col);
            _listOfPoint[3] = new Point(_row + 1, _col + 1);
            for (int i = 0; i < _rings; i++)
            {
                rings.Add(GamePlay.Instance._initial_indexes[Shared.MainPage.ran.Next(0, GamePlay.Instance._initial_indexes.Count)]);
            }
            UpdateConfiguration();
        }

        public void UpdateConfiguration()
        {
            position = new Vector2(GamePlay.leftGap + (_listOfPoint[0].Y + 1) * GamePlay.imageWidth, GamePlay.upperGap + (_listOfPoint[0].X + 1) * GamePlay.imageHeight);
        }

        /// <summary>
        /// One hit when (_row, _col) is one of the four cells; returns true when it is.
        /// </summary>
        public bool CheckForAdjacent(int _row, int _col, string _color = "")
        {
            for (int i = 0; i < _listOfPoint.Length; i++)
            {
                if (_row == _listOfPoint[i].X && _col == _listOfPoint[i].Y)
                {
                    if ((!is_touched || touched_at != GamePlay.moves) && rings.Count > 0 && (_color == "" || _color == rings[rings.Count - 1].ToString()))
                    {
                        is_touched = true;
                        touched_at = GamePlay.moves;
                        rings.RemoveAt(rings.Count - 1);
                        GamePlay.Instance.colored_brick.PlaySound();
                        GamePlay.Instance.screenManager.tweenManager.killTarget(_shake);
                        _shake.Location = new Vector2(8, 0);
                        Tween.to(_shake, (int)GamePlay.TweenObjectValues.POSITION_XY, 0.3f).ease(TweenEquations.easeOutBack).target(0, 0).start(GamePlay.Instance.screenManager.tweenManager);
                        if (rings.Count == 0)
                        {
                            int collect_index = -1;
                            if (GamePlay.Instance.ResourcesToCollect("Tube", out collect_index))
                            {
                                GamePlay.Instance._listOfCollect.Add(new Collect(position, collect_index));
                            }
                            for (int j = 0; j < _listOfPoint.Length; j++)
                            {
                                GamePlay._matrix[_listOfPoint[j].X, _listOfPoint[j].Y] = "Blank";
                            }
                        }
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Marks the stacker for removal once its last ring is gone; GamePlay then refills the
        /// board. While the board waits for a move the next ring may come off.
        /// </summary>
        public void Update()
        {
            if (GamePlay.Instance.canDetectTouch)
                is_touched = false;
            if (rings.Count == 0)
                can_remove = true;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            if (rings.Count == 0)
                return;
            float scale = GamePlay.Instance.scale_for_orientation;
            Mapping_Image tube = GamePlay.Instance._image_mapping_data["Tube"];
            spriteBatch.Draw(GamePlay.Instance._assets[tube.texture_index], position + _shake.Location, GamePlay._sprites[tube.image_name]._source, Color.White, GamePlay._sprites[tube.image_name].angle,
                GamePlay._sprites[tube.image_name].center, 2 * tube.scale * scale, SpriteEffects.None, 0);
            // Rings are flattened colour blocks stacked up from the bottom of the pole.
            for (int i = 0; i < rings.Count; i++)
            {
                string frame = GamePlay.Instance._blocks_color[rings[i] - 1];
                Vector2 ring = position + _shake.Location + new Vector2(0, GamePlay.imageHeight * 0.7f - i * GamePlay.imageHeight * 0.25f);
                spriteBatch.Draw(GamePlay.Instance._assets[13], ring, GamePlay._sprites[frame]._source, Color.White, GamePlay._sprites[frame].angle,
                    GamePlay._sprites[frame].center, new Vector2(0.8f, 0.25f) * scale, SpriteEffects.None, 0);
            }
        }
    }
}
