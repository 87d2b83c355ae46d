/*
 * Copies each grouped piece's name and cell centre, then draws the pieces sliding from those
 * centres to the tapped cell over FRAMES calls of Update. On the call that reaches FRAMES it
 * starts Merge_Power_Action with the stored action, cell and colour, and drops itself from
 * _listOfSpecialCreate.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Shared;

namespace Toy_Blast.Code_Files
{
    /// <summary>
    /// Touching specials slide together into the tapped cell; then the combined action starts
    /// through GamePlay.Merge_Power_Action. The group list is the reused _listOfMatchedBlock and its
    /// cells are blanked right after this is made, so the pieces are copied here.
    /// </summary>
    class SpecialGemCreation
    {
        /// <summary>
        /// Update calls before the action starts; Draw moves each piece _frame / FRAMES of the way,
        /// so a piece is two thirds there at frame 10.
        /// </summary>
        const int FRAMES = 15;
        List<string> _names = new List<string>();
        List<Vector2> _starts = new List<Vector2>();
        Vector2 _target;
        int _row, _col;
        string _action, _color;
        bool _show;
        int _frame;

        public SpecialGemCreation(List<Block> group, int row, int col, string action, bool show, string color)
        {
            _row = row;
            _col = col;
            _action = action;
            _show = show;
            _color = color;
            _target = Centre(row, col);
            for (int i = 0; i < group.Count; i++)
            {
                // Each name is later a key into _image_mapping_data when Draw looks up its frame
                // and texture.
                _names.Add(GamePlay._matrix[group[i].Row, group[i].Col]);
                _starts.Add(Centre(group[i].Row, group[i].Col));
            }
            AudioManager.PlaySound("merge");
        }

        static Vector2 Centre(int row, int col)
        {
            return new Vector2(GamePlay.leftGap + col * GamePlay.imageWidth + GamePlay.imageWidth / 2, GamePlay.upperGap + row * GamePlay.imageHeight + GamePlay.imageHeight / 2);
        }

        public void Update(int index)
        {
            _frame++;
            if (_frame >= FRAMES)
            {
                GamePlay.Instance.Merge_Power_Action(_action, _row, _col, _color);
                // index must be this object's current place in _listOfSpecialCreate, as the caller
                // passes it.
                GamePlay.Instance._listOfSpecialCreate.RemoveAt(index);
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // With _show false nothing is drawn, but the wait and the merged action still run.
            if (!_show)
                return;
            for (int i = 0; i < _names.Count; i++)
            {
                Mapping_Image image = GamePlay.Instance._image_mapping_data[_names[i]];
                Vector2 position = Vector2.Lerp(_starts[i], _target, (float)_frame / FRAMES);
                spriteBatch.Draw(LevelPage.Instance._textures[image.texture_index], position, GamePlay._sprites[image.image_name]._source, Color.White,
                    GamePlay._sprites[image.image_name].angle, GamePlay._sprites[image.image_name].center, image.scale * GamePlay.Instance.scale_for_orientation, SpriteEffects.None, 0f);
            }
        }
    }
}
