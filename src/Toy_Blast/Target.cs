using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Shared;

namespace Toy_Blast
{
    /// <summary>
    /// One level goal: Target_count drops when a goal item starts flying, Level_display_count
    /// when it lands. The icon is the goal's board sprite, sized to a fixed width.
    /// </summary>
    class Target
    {
        public string Index;
        public int Target_count;
        public int _level_display_count;
        public int Matrix_value;
        public float _default_scale;
        public Vector2 position;
        private float pulse = 1f;

        public int Level_display_count
        {
            get { return _level_display_count; }
            set { _level_display_count = value; }
        }

        public Target(string index, int count)
        {
            Index = index;
            Target_count = count;
            _level_display_count = count;
            // 40 px in the header; Collect flies its item down to this scale.
            _default_scale = 40f / Size();
        }

        private float Size()
        {
            Rectangle source = GamePlay._sprites[GamePlay.Instance._image_mapping_data[Index].image_name]._source;
            return MathHelper.Max(source.Width, source.Height);
        }

        /// <summary>
        /// A short pulse when a collected item lands on the goal.
        /// </summary>
        public void Scale()
        {
            pulse = 1.3f;
        }

        public void Update()
        {
            if (pulse > 1f)
                pulse = MathHelper.Max(1f, pulse - 0.02f);
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            DrawIcon(spriteBatch, position, _default_scale * pulse);
        }

        /// <summary>
        /// pos is the top-left of a 60x56 slot (goal panel, level preview, summary).
        /// </summary>
        public void Draw(SpriteBatch spriteBatch, Vector2 pos, float scale)
        {
            DrawIcon(spriteBatch, pos + new Vector2(30, 28), 50f / Size() * scale);
        }

        private void DrawIcon(SpriteBatch spriteBatch, Vector2 centre, float scale)
        {
            Mapping_Image image = GamePlay.Instance._image_mapping_data[Index];
            SpriteReader.SpriteFrame frame = GamePlay._sprites[image.image_name];
            spriteBatch.Draw(LevelPage.Instance._textures[image.texture_index], centre, frame._source, Color.White, frame.angle, frame.center, scale, SpriteEffects.None, 0);
        }
    }
}
