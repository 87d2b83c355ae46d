/*
 * Draws the rocket help screen: two centred lines saying the rocket switches direction after every
 * move, then a horizontal rocket, a "<==>" arrow and a vertical rocket.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Shared;
using MonoGame.Extended.BitmapFonts;
using Vector2 = Microsoft.Xna.Framework.Vector2;


namespace Toy_Blast
{
    internal sealed partial class GamePlay : GameScreen
    {

       

        private void DrawRocketChangeDirectionHelp()
        {
            // '#' marks the line break, so each piece becomes its own line.
            string[] info = "Rocket changes its direction#after every move".Split('#');
            // Each line is centred as (Device_Width minus its scaled width) / 2, starting at y 550
            // and stepping down 25 pixels.
            for (int i = 0; i < info.Length; i++)
                spriteBatch.DrawString(NEW_FONT, info[i], new Vector2((Device_Width - 0.45f * scale_for_orientation * NEW_FONT.MeasureString(info[i]).Width) / 2, 550 + i * 25), Color.White, 0, new Vector2(0, 0), 0.45f * scale_for_orientation, SpriteEffects.None, 0);

            string id = "Horizontal";

            // Source rectangle, angle and origin come from the _sprites entry for id; only size is
            // scaled, positions stay fixed.
            spriteBatch.Draw(LevelPage.Instance._textures[13], new Vector2(150, 670), _sprites[id]._source, Color.White, _sprites[id].angle, _sprites[id].center, 0.6f * scale_for_orientation, SpriteEffects.None, 0);

            // The arrow is centred between the two sprites.
            spriteBatch.DrawString(Bitmap_Font, "<==>", new Vector2((Device_Width - 0.75f * scale_for_orientation * Bitmap_Font.MeasureString("<==>").Width) / 2, 650), Color.White, 0, new Vector2(0, 0), 0.75f * scale_for_orientation, SpriteEffects.None, 0);

            id = "Vertical";

            spriteBatch.Draw(LevelPage.Instance._textures[13], new Vector2(335, 670), _sprites[id]._source, Color.White, _sprites[id].angle, _sprites[id].center, 0.6f * scale_for_orientation, SpriteEffects.None, 0);
        }
    }
}
