using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using TweenEngine;

namespace Toy_Blast.Code_Files
{
    /// <summary>
    /// A one-cell flower with one leaf per colour. A match of a leaf's colour next to it lights
    /// that leaf, a blast lights the next dark one, and the flower turns a step each time. With
    /// every leaf lit it flies to its goal (the rotor image's own key) and empties the cell.
    /// </summary>
    class Rotor : Shared.StaticThing
    {
        private int row, col;
        private Vector2 position;
        private string image;
        private int[] leaf_color;
        private bool[] is_lit;
        private bool is_complete;
        private TweenAccesors.TweenObject _turn = new TweenAccesors.TweenObject();

        public Rotor(int _row, int _col, int _leaves)
        {
            row = _row;
            col = _col;
            position = new Vector2(GamePlay.leftGap + _col * GamePlay.imageWidth + GamePlay.imageWidth / 2, GamePlay.upperGap + _row * GamePlay.imageHeight + GamePlay.imageHeight / 2);
            image = _leaves == 4 ? "Four_Colored_Rotor" : _leaves == 6 ? "Six_Colored_Rotor" : "Five_Colored_Rotor";
            // The leaves take the level's colours in order; a level with fewer colours than
            // leaves repeats them.
            leaf_color = new int[_leaves];
            is_lit = new bool[_leaves];
            for (int i = 0; i < _leaves; i++)
            {
                leaf_color[i] = GamePlay.Instance._initial_indexes[i % GamePlay.Instance._initial_indexes.Count];
            }
        }

        /// <summary>
        /// One hit when (_row, _col) is the rotor's cell; _color is the match's colour digit, ""
        /// for a blast. Returns true when the cell is the rotor's.
        /// </summary>
        public bool CheckForAdjacent(int _row, int _col, string _color = "")
        {
            if (_row != row || _col != col)
                return false;
            if (is_complete)
                return true;
            for (int i = 0; i < leaf_color.Length; i++)
            {
                if (!is_lit[i] && (_color == "" || _color == leaf_color[i].ToString()))
                {
                    is_lit[i] = true;
                    GamePlay.Instance.screenManager.tweenManager.killTarget(_turn);
                    Tween.to(_turn, (int)GamePlay.TweenObjectValues.POSITION_X, 0.4f).ease(TweenEquations.easeOutBack)
                        .target(_turn.Location.X + MathHelper.TwoPi / leaf_color.Length).start(GamePlay.Instance.screenManager.tweenManager);
                    break;
                }
            }
            if (Array.IndexOf(is_lit, false) == -1)
            {
                is_complete = true;
                int collect_index = -1;
                if (GamePlay.Instance.ResourcesToCollect(image, out collect_index))
                {
                    GamePlay.Instance._listOfCollect.Add(new Collect(position, collect_index));
                }
                GamePlay._matrix[row, col] = "Blank";
            }
            return true;
        }

        /// <summary>
        /// True once every leaf is lit; GamePlay then drops the rotor and refills the board.
        /// </summary>
        public bool Update(TweenManager manager)
        {
            if (is_complete)
                manager.killTarget(_turn);
            return is_complete;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            if (is_complete)
                return;
            float scale = GamePlay.Instance.scale_for_orientation;
            Mapping_Image rotor = GamePlay.Instance._image_mapping_data[image];
            float angle = _turn.Location.X;
            spriteBatch.Draw(GamePlay.Instance._assets[rotor.texture_index], position, GamePlay._sprites[rotor.image_name]._source, Color.White, GamePlay._sprites[rotor.image_name].angle + angle,
                GamePlay._sprites[rotor.image_name].center, rotor.scale * scale, SpriteEffects.None, 0);
            // Each leaf shows its colour as a small block; dark leaves are dimmed.
            for (int i = 0; i < leaf_color.Length; i++)
            {
                float leaf_angle = angle + i * MathHelper.TwoPi / leaf_color.Length;
                Vector2 leaf = position + new Vector2((float)Math.Sin(leaf_angle), -(float)Math.Cos(leaf_angle)) * GamePlay.imageWidth * 0.28f;
                string frame = GamePlay.Instance._blocks_color[leaf_color[i] - 1];
                spriteBatch.Draw(GamePlay.Instance._assets[13], leaf, GamePlay._sprites[frame]._source, is_lit[i] ? Color.White : Color.White * 0.35f, GamePlay._sprites[frame].angle,
                    GamePlay._sprites[frame].center, 0.15f * scale, SpriteEffects.None, 0);
            }
        }
    }
}
