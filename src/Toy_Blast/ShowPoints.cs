using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MonoGame.Extended.BitmapFonts;

namespace Toy_Blast
{
    /// <summary>
    /// Points floating up from the board. They are added to the level score and the score bar
    /// at once; the popup removes itself after 40 frames.
    /// </summary>
    class ShowPoints
    {
        Vector2 position;
        string text;
        Color color = Color.White;
        int frame;

        public ShowPoints(Vector2 position, int points, string name)
        {
            this.position = position;
            text = "" + points;
            // A piece name ending in a colour digit (Move_Block3) colours the points.
            int digit;
            if (name != "" && int.TryParse(name.Substring(name.Length - 1), out digit) && digit >= 1 && digit <= 6)
                color = GamePlay.Instance._timer_bomb_moves_color_actual[digit - 1];

            GamePlay.levelScore += points;
            GamePlay.Instance.bar_length = Math.Min(GamePlay.Instance.bar_total_width, GamePlay.Instance.bar_length + GamePlay.stepSize * points);
            GamePlay.Instance.IntersectWithBar(GamePlay.Instance.bar_length);
        }

        public void Update()
        {
            frame++;
            position.Y -= 1f;
            if (frame >= 40)
                GamePlay.Instance.listOfMovingScore.Remove(this);
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            BitmapFont font = GamePlay.Instance.Bitmap_Font;
            float scale = 0.6f;
            spriteBatch.DrawString(font, text, position - new Vector2(font.MeasureString(text).Width * scale / 2, 0), color * (1f - frame / 40f), 0f, Vector2.Zero, scale, SpriteEffects.None, 0);
        }
    }
}
