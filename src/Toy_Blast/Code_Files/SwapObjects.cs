/*
 * Slides a piece and its side neighbour past each other and then commits the swap to the board.
 * The constructor records both cells' names and the neighbour's bomb, toy and UFO state, blanks
 * both cells, and starts two opposite 0.35 s tweens. Update is polled each frame: it returns false
 * until the tweens finish, then writes names and states crosswise. Draw works from the recorded
 * names, so both pieces stay visible while their cells read "Blank".
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using TweenEngine;

namespace Toy_Blast.Code_Files
{
    /// <summary>
    /// The crab trading places with its neighbour in direction D, U, L or R (an empty direction
    /// means up). Both cells stay "Blank" while the two slide past each other, so no other crab
    /// picks them this move; then the names and the per-cell states are swapped.
    /// </summary>
    class SwapObjects : Shared.StaticThing
    {
        private Point from, to;
        private string mover, other;
        private int other_bomb_count;
        private bool other_is_toy, other_ufo;
        private TweenAccesors.TweenObject _mover = new TweenAccesors.TweenObject();
        private TweenAccesors.TweenObject _other = new TweenAccesors.TweenObject();
        private OnComplete _complete = new OnComplete();

        public SwapObjects(int _row, int _col, bool _is_crab, string _direction)
        {
            from = new Point(_row, _col);
            // Any direction other than D, L or R picks the cell above, e.g. (3,4) with "" gives
            // (2,4), and (3,4) with "L" gives (3,3).
            to = _direction == "D" ? new Point(_row + 1, _col) : _direction == "L" ? new Point(_row, _col - 1) : _direction == "R" ? new Point(_row, _col + 1) : new Point(_row - 1, _col);
            mover = GamePlay._matrix[from.X, from.Y];
            other = GamePlay._matrix[to.X, to.Y];
            // Only the neighbour's state is recorded here; the mover's state stays at from until
            // Update copies it to the other cell.
            other_bomb_count = GamePlay.Instance._bombMovesMatrix[to.X, to.Y];
            other_is_toy = GamePlay.Instance._is_toy_matrix[to.X, to.Y];
            other_ufo = GamePlay.Instance._ufo_matrix[to.X, to.Y];
            GamePlay._matrix[from.X, from.Y] = "Blank";
            GamePlay._matrix[to.X, to.Y] = "Blank";

            _mover.Location = Centre(from);
            _other.Location = Centre(to);
            // Only this tween sets the callback; both tweens share duration and easing, so its
            // completion stands for both.
            Tween.to(_mover, (int)GamePlay.TweenObjectValues.POSITION_XY, 0.35f).ease(TweenEquations.easeNone).target(Centre(to).X, Centre(to).Y)
                .start(GamePlay.Instance.screenManager.tweenManager).setCallback(_complete);
            Tween.to(_other, (int)GamePlay.TweenObjectValues.POSITION_XY, 0.35f).ease(TweenEquations.easeNone).target(Centre(from).X, Centre(from).Y)
                .start(GamePlay.Instance.screenManager.tweenManager);
        }

        private static Vector2 Centre(Point cell)
        {
            // Column gives x and row gives y: with leftGap 10, imageWidth 60 and cell.Y 2, x = 10
            // + 120 + 30 = 160.
            return new Vector2(GamePlay.leftGap + cell.Y * GamePlay.imageWidth + GamePlay.imageWidth / 2, GamePlay.upperGap + cell.X * GamePlay.imageHeight + GamePlay.imageHeight / 2);
        }

        /// <summary>
        /// True once the swap has landed and the board holds the new places.
        /// </summary>
        public bool Update()
        {
            if (!_complete.is_finished)
                return false;
            GamePlay gp = GamePlay.Instance;
            GamePlay._matrix[to.X, to.Y] = mover;
            GamePlay._matrix[from.X, from.Y] = other;
            // Each from value is read before it is overwritten, so the mover's state lands on to
            // and the recorded values restore the neighbour's at from.
            gp._bombMovesMatrix[to.X, to.Y] = gp._bombMovesMatrix[from.X, from.Y];
            gp._bombMovesMatrix[from.X, from.Y] = other_bomb_count;
            gp._is_toy_matrix[to.X, to.Y] = gp._is_toy_matrix[from.X, from.Y];
            gp._is_toy_matrix[from.X, from.Y] = other_is_toy;
            gp._ufo_matrix[to.X, to.Y] = gp._ufo_matrix[from.X, from.Y];
            gp._ufo_matrix[from.X, from.Y] = other_ufo;
            // A crystal colour change still pending follows its piece.
            string crystal = gp._crystal_animation[to.X, to.Y];
            gp._crystal_animation[to.X, to.Y] = gp._crystal_animation[from.X, from.Y];
            gp._crystal_animation[from.X, from.Y] = crystal;
            return true;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // The mover is drawn last so it passes over the other piece. Passing -1 draws it
            // without the timer frame.
            DrawPiece(spriteBatch, other, other_bomb_count, _other.Location);
            DrawPiece(spriteBatch, mover, -1, _mover.Location);
        }

        private void DrawPiece(SpriteBatch spriteBatch, string name, int bomb_count, Vector2 pos)
        {
            Mapping_Image image = GamePlay.Instance._image_mapping_data[name];
            // Any count except -1 picks the "Timer_" sprite; 0 still does.
            string frame = bomb_count != -1 ? "Timer_" + image.image_name : image.image_name;
            spriteBatch.Draw(GamePlay.Instance._assets[image.texture_index], pos, GamePlay._sprites[frame]._source, Color.White, GamePlay._sprites[frame].angle, GamePlay._sprites[frame].center,
                image.scale * GamePlay.Instance.scale_for_orientation, SpriteEffects.None, 0);
        }
    }
}
