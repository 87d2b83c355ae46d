using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Shared;
using Toy_Blast;
using Toy_Blast.Code_Files;

namespace Pet_Blast_Rescue.Script.Code_Files
{
    /// <summary>
    /// A line of missiles: two leave the origin cell in opposite directions along the row ("H") or
    /// column ("V") and clear every block tagged with this rocket's number as they pass it.
    /// </summary>
    class Rocket
    {
        string _direction;
        string _tag;
        bool _show_rocket;
        int _speed;
        Vector2 _origin;
        float _distance;
        float _max_distance;
        float _fog;
        List<Block> _blocks = new List<Block>();

        public Rocket(string direction, int row, int col, int bullet_number, bool show_rocket, bool create_fog, int speed, bool can_blank, bool check_collect)
        {
            _direction = direction;
            _tag = (direction == "H" ? "Horizontal_Blast" : "Vertical_Blast") + bullet_number;
            _show_rocket = show_rocket;
            _speed = speed;
            _fog = create_fog ? 1f : 0f;
            _origin = new Vector2(GamePlay.leftGap + col * GamePlay.imageWidth + GamePlay.imageWidth / 2, GamePlay.upperGap + row * GamePlay.imageHeight + GamePlay.imageHeight / 2);

            // The missiles fly until both have left the board by two cells.
            if (direction == "H")
                _max_distance = Math.Max(_origin.X - GamePlay.leftGap, GamePlay.leftGap + GamePlay.cols * GamePlay.imageWidth - _origin.X) + 2 * GamePlay.imageWidth;
            else
                _max_distance = Math.Max(_origin.Y - GamePlay.upperGap, GamePlay.upperGap + GamePlay.rows * GamePlay.imageHeight - _origin.Y) + 2 * GamePlay.imageHeight;

            // The rocket piece itself leaves the board at once. The big cross fires from plain
            // cells, which its rows and columns then clear as usual.
            if (can_blank && !VerticalBullet.is_Big_Cross_Blast && GamePlay._matrix[row, col] != "None" && GamePlay._matrix[row, col] != "Blank")
            {
                int collect_index = -1;
                if (check_collect && GamePlay.Instance.ResourcesToCollect(GamePlay._matrix[row, col], out collect_index))
                {
                    GamePlay.Instance._listOfCollect.Add(new Collect(row, col, collect_index, 0f, false, false));
                }
                GamePlay._matrix[row, col] = "Blank";
            }
        }

        /// <summary>
        /// Keeps the blocks tagged with this rocket in GamePlay._listOfMatchedBlock, which its
        /// owner may empty before the missiles reach them.
        /// </summary>
        public void TakeBlocks()
        {
            foreach (Block block in GamePlay.Instance._listOfMatchedBlock)
                if (block.attaching_object == _tag && !_blocks.Contains(block))
                    _blocks.Add(block);
        }

        public void Shooting(GameTime gameTime)
        {
            _distance += _speed;
            if (_fog > 0)
                _fog -= 0.05f;

            TakeBlocks();
            for (int i = 0; i < _blocks.Count; i++)
            {
                Vector2 cell = new Vector2(GamePlay.leftGap + _blocks[i].Col * GamePlay.imageWidth + GamePlay.imageWidth / 2, GamePlay.upperGap + _blocks[i].Row * GamePlay.imageHeight + GamePlay.imageHeight / 2);
                float far = _direction == "H" ? Math.Abs(cell.X - _origin.X) : Math.Abs(cell.Y - _origin.Y);
                if (far <= _distance)
                {
                    Block block = _blocks[i];
                    _blocks.RemoveAt(i);
                    i--;
                    GamePlay.Instance._listOfMatchedBlock.Remove(block);
                    if (!block.is_deleted)
                        block.DeleteBlockFromList(block.Row, block.Col, false);
                }
            }

            if (_distance >= _max_distance && _blocks.Count == 0)
            {
                GamePlay.Instance.line_Bullets.Remove(this);
                // The last rocket down lets the board fall.
                if (GamePlay.Instance.line_Bullets.Count == 0)
                {
                    GamePlay.canSetMoveindexMatrix = true;
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            if (_fog > 0)
            {
                Texture2D light = GamePlay.Instance._animation_assets[7];
                spriteBatch.Draw(light, _origin, null, Color.White * _fog, 0f, new Vector2(light.Width / 2, light.Height / 2),
                    2f * GamePlay.imageWidth / light.Width, SpriteEffects.None, 0f);
            }
            if (!_show_rocket)
                return;

            string id = _direction == "H" ? "Horizontal" : "Vertical";
            Vector2 step = _direction == "H" ? new Vector2(_distance, 0) : new Vector2(0, _distance);
            float scale = GamePlay.Instance._image_mapping_data["Move_" + id + "_Blast"].scale * GamePlay.Instance.scale_for_orientation;
            spriteBatch.Draw(LevelPage.Instance._textures[13], _origin - step, GamePlay._sprites[id]._source, Color.White, GamePlay._sprites[id].angle, GamePlay._sprites[id].center, scale, SpriteEffects.None, 0f);
            spriteBatch.Draw(LevelPage.Instance._textures[13], _origin + step, GamePlay._sprites[id]._source, Color.White, GamePlay._sprites[id].angle, GamePlay._sprites[id].center, scale, SpriteEffects.None, 0f);
        }
    }
}
