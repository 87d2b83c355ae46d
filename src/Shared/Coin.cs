using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MonoGame.Extended.BitmapFonts;

namespace Shared
{
    /// <summary>
    /// The "+N coins" notice shown over every screen after a reward. The coins are already added
    /// and saved by the caller; Initialize may come from an ad callback thread, so it only sets
    /// the count and the timer that Update runs down.
    /// </summary>
    public class Coin
    {
        const int ShowFrames = 120;
        const int FadeFrames = 30;

        int count;
        int frames;

        public void Initialize(int count, ScreenManager screenManager)
        {
            this.count = count;
            frames = ShowFrames;
        }

        public void Update(ScreenManager screenManager)
        {
            if (frames > 0)
            {
                frames--;
            }
        }

        public void Draw(SpriteBatch spriteBatch, BitmapFont font, ScreenManager screenManager)
        {
            if (frames <= 0)
            {
                return;
            }
            float alpha = frames < FadeFrames ? frames / (float)FadeFrames : 1f;
            // Pops in from half size over the first 10 frames.
            float scale = MathHelper.Min(1f, 0.5f + (ShowFrames - frames) / 20f);
            Texture2D back = screenManager.coin_back;
            Vector2 center = new Vector2(screenManager.device_width / 2, screenManager.device_height / 2);
            spriteBatch.Draw(back, center, null, Color.White * alpha, 0f, new Vector2(back.Width / 2, back.Height / 2), scale, SpriteEffects.None, 0f);

            string text = "+" + count;
            float textScale = 0.8f * scale;
            Vector2 size = new Vector2(font.MeasureString(text).Width, font.MeasureString(text).Height) * textScale;
            spriteBatch.DrawString(font, text, center - size / 2, Color.White * alpha, 0f, Vector2.Zero, textScale, SpriteEffects.None, 0f);
        }
    }
}
