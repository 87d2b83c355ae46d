using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using TweenEngine;

namespace Toy_Blast.Code_Files
{
    /// <summary>
    /// A teddy (row, col) dropping into the box below it. Both cells are already "Blank"; when
    /// the teddy is in, the box flies to the "Box_Teddy" goal and the board refills.
    /// </summary>
    class Teddy_Animation : Shared.StaticThing
    {
        private Vector2 box;
        private TweenAccesors.TweenObject _teddy = new TweenAccesors.TweenObject();
        private OnComplete _complete = new OnComplete();

        public Teddy_Animation(int _row, int _col)
        {
            box = new Vector2(GamePlay.leftGap + _col * GamePlay.imageWidth + GamePlay.imageWidth / 2, GamePlay.upperGap + (_row + 1) * GamePlay.imageHeight + GamePlay.imageHeight / 2);
            _teddy.Location = box - new Vector2(0, GamePlay.imageHeight);
            Tween.to(_teddy, (int)GamePlay.TweenObjectValues.POSITION_XY, 0.5f).ease(TweenEquations.easeInBack).target(box.X, box.Y)
                .start(GamePlay.Instance.screenManager.tweenManager).setCallback(_complete);
            Shared.AudioManager.PlaySound("special");
        }

        /// <summary>
        /// remove is this entry's index in GamePlay.teddy_animations.
        /// </summary>
        public void Update(int remove)
        {
            if (_complete.is_finished)
            {
                int collect_index = -1;
                if (GamePlay.Instance.ResourcesToCollect("Box_Teddy", out collect_index))
                {
                    GamePlay.Instance._listOfCollect.Add(new Collect(box, collect_index));
                }
                GamePlay.Instance.teddy_animations.RemoveAt(remove);
                GamePlay.canSetMoveindexMatrix = true;
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // The teddy shrinks as it sinks into the box.
            float sink = 1f - (_teddy.Location.Y - (box.Y - GamePlay.imageHeight)) / GamePlay.imageHeight * 0.5f;
            DrawMapped(spriteBatch, "Move_Teddy", _teddy.Location, sink);
            DrawMapped(spriteBatch, "Move_Teddy_Box", box, 1f);
        }

        private void DrawMapped(SpriteBatch spriteBatch, string key, Vector2 pos, float scale)
        {
            Mapping_Image image = GamePlay.Instance._image_mapping_data[key];
            spriteBatch.Draw(GamePlay.Instance._assets[image.texture_index], pos, GamePlay._sprites[image.image_name]._source, Color.White, GamePlay._sprites[image.image_name].angle,
                GamePlay._sprites[image.image_name].center, image.scale * scale * GamePlay.Instance.scale_for_orientation, SpriteEffects.None, 0);
        }
    }
}
