using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Toy_Blast
{
    /// <summary>
    /// The tick (SpriteArray[9], 24 px) that grows in over a goal once its shown count reaches 0.
    /// </summary>
    class Tick
    {
        public int position;
        private float grow;

        public Tick(int position)
        {
            this.position = position;
        }

        public void Update(int index)
        {
            if (grow < 1f)
                grow = MathHelper.Min(1f, grow + 0.1f);
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            Texture2D tick = GamePlay.Instance.SpriteArray[9];
            spriteBatch.Draw(tick, GamePlay.Instance._list_of_target[position].position + new Vector2(15, 12), null, Color.White, 0f, new Vector2(tick.Width / 2, tick.Height / 2), grow * 24f / tick.Width, SpriteEffects.None, 0);
        }
    }
}
