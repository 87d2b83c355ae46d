using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using TweenEngine;

namespace Toy_Blast.Code_Files.Fixed_Items
{
    /// <summary>
    /// A one-cell piece fixed to the board. Its cell keeps an "F" name, so nothing falls through
    /// it, and the grid does not draw it: the item draws itself. A match next to it or a blast on
    /// it is one hit (GamePlay.HitCell); a generator charges up over several hits and then
    /// produces its pieces.
    /// </summary>
    abstract class FixedGrid : Shared.StaticThing
    {
        /// <summary>
        /// Counts the items made this level; ReInitialize sets it back to 0.
        /// </summary>
        public static int object_index_counter;
        public string Matrix_value;
        protected int row, col;
        protected Vector2 position;
        protected int charge;
        protected bool is_done;
        /// <summary>
        /// A piece to lay on the board once it is at rest, "" for none.
        /// </summary>
        protected string launch_piece = "";
        private TweenAccesors.TweenObject _shake = new TweenAccesors.TweenObject();

        protected FixedGrid(int _row, int _col, string _matrix_value)
        {
            row = _row;
            col = _col;
            Matrix_value = _matrix_value;
            object_index_counter++;
            UpdateConfiguration();
        }

        public virtual void UpdateConfiguration()
        {
            position = new Vector2(GamePlay.leftGap + col * GamePlay.imageWidth + GamePlay.imageWidth / 2, GamePlay.upperGap + row * GamePlay.imageHeight + GamePlay.imageHeight / 2);
        }

        /// <summary>
        /// Takes one hit when (_row, _col) is this item's cell. _color is the colour digit of the
        /// match next to it, "" for a blast. Returns true when the cell is this item's.
        /// </summary>
        public bool CheckForAdjacent(int _row, int _col, string _color = "")
        {
            if (_row != row || _col != col)
                return false;
            if (!is_done && Hit(_color))
            {
                GamePlay.Instance.screenManager.tweenManager.killTarget(_shake);
                _shake.Location = new Vector2(6, 0);
                Tween.to(_shake, (int)GamePlay.TweenObjectValues.POSITION_XY, 0.3f).ease(TweenEquations.easeOutBack).target(0, 0).start(GamePlay.Instance.screenManager.tweenManager);
            }
            return true;
        }

        /// <summary>
        /// One hit on the item; returns false when the hit had no effect on it.
        /// </summary>
        protected abstract bool Hit(string _color);

        /// <summary>
        /// index is this item's place in GamePlay._list_of_fixed_items; a finished item leaves it.
        /// </summary>
        public virtual void Update(int index)
        {
            // Pieces are laid only between moves, so none lands on a cell a blast or match is
            // still clearing.
            if (launch_piece != "" && GamePlay.Instance.canDetectTouch)
            {
                GamePlay.Instance.LaunchPieces(launch_piece, 3);
                launch_piece = "";
            }
            if (is_done)
                GamePlay.Instance._list_of_fixed_items.RemoveAt(index);
        }

        public virtual void Draw(SpriteBatch spriteBatch)
        {
            DrawMapped(spriteBatch, Matrix_value, position, 1f);
        }

        public virtual void DrawUpperLayer(SpriteBatch spriteBatch)
        {
        }

        /// <summary>
        /// Draws the frame that the image mapping gives for key, shaken after a hit.
        /// </summary>
        protected void DrawMapped(SpriteBatch spriteBatch, string key, Vector2 pos, float scale)
        {
            Mapping_Image image = GamePlay.Instance._image_mapping_data[key];
            DrawFrame(spriteBatch, GamePlay.Instance._assets[image.texture_index], image.image_name, pos, image.scale * scale);
        }

        protected void DrawFrame(SpriteBatch spriteBatch, Texture2D texture, string frame, Vector2 pos, float scale)
        {
            spriteBatch.Draw(texture, pos + _shake.Location, GamePlay._sprites[frame]._source, Color.White, GamePlay._sprites[frame].angle, GamePlay._sprites[frame].center, scale * GamePlay.Instance.scale_for_orientation, SpriteEffects.None, 0);
        }

        /// <summary>
        /// Draws count small copies of a frame in a row along the bottom of the cell, one per
        /// charge taken.
        /// </summary>
        protected void DrawCharge(SpriteBatch spriteBatch, string frame, int count, float scale)
        {
            for (int i = 0; i < count; i++)
            {
                DrawFrame(spriteBatch, GamePlay.Instance._assets[13], frame, position + new Vector2((i - 1) * GamePlay.imageWidth / 3, GamePlay.imageHeight / 3), scale);
            }
        }
    }
}
