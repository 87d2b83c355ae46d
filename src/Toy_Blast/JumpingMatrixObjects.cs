/*
 * One bonus special that flies onto the board. Its Update counts calls up to maxDelay, then spends
 * a move and tweens a sprite from the shared shoot_position to its cell. When the sprite reaches
 * the cell, the special plays a sound, shows a 1250-point popup for the replaced content, writes
 * its name into _matrix, clears that cell's bomb counter, adds a spine effect and removes itself
 * from GamePlay's list.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using TweenEngine;
using Shared;
namespace Toy_Blast
{
    class JumpingMatrixObjects:StaticThing
    {
        public int row, col;
        string setIndex;
        int maxDelay;
        int delay;
        TweenAccesors.TweenTexture2D _shoot;
        Vector2 final;
        /// <summary>
        /// Shared by every instance, so all specials launch from the same point.
        /// </summary>
        public static Vector2 shoot_position;
        /// <summary>
        /// Shared across instances, it cycles 1, 2, 3, 0 on successive arrivals, choosing
        /// "special1" to "special3" and then "special0".
        /// </summary>
        private static int sound;

        public JumpingMatrixObjects(int row, int col, string setIndex, int _maxDelay = 1)
        {
            this.row = row;
            this.col = col;
            this.setIndex = setIndex;
            this.maxDelay = _maxDelay;
            // Horizontally the centre of the column, but vertically the top edge of the row, with
            // no half-height added.
            final = new Vector2(GamePlay.leftGap + col * GamePlay.imageWidth + GamePlay.imageWidth / 2, GamePlay.upperGap + row * GamePlay.imageHeight);
        }
        public void Update()
        {
            // Delay counts Update calls, not time. _shoot exists only once delay reaches maxDelay,
            // so the arrival branch relies on a maxDelay of at least 1, the default.
            if (delay < maxDelay)
            {
                delay++;
                if(delay == maxDelay)
                {
                    if (GamePlay.moves > 0)
                        GamePlay.moves--;
                    _shoot = new TweenAccesors.TweenTexture2D(LevelPage.Instance._textures[GamePlay.Instance._image_mapping_data[setIndex].texture_index], 
                        shoot_position, new Vector2(GamePlay.Instance._image_mapping_data[setIndex].scale, GamePlay.Instance._image_mapping_data[setIndex].scale), 0, Color.White, GamePlay.Instance._image_mapping_data[setIndex].image_name);
                    GamePlay.Instance.UpdateTween(_shoot, final, _shoot.getPosition(), 0, 2);
                }
            }
            else
            {

                // Exact vector equality, so the special lands only once the tween ends precisely
                // on final.
                if (_shoot.getPosition() == final)
                {
                    if (sound < 3)
                        sound++;
                    else
                        sound = 0;
                    AudioManager.PlaySound("special" + sound);
                    GamePlay.Instance.listOfMovingScore.Add(new ShowPoints(final, 1250, GamePlay._matrix[row, col]));
                    GamePlay._matrix[row, col] = setIndex;
                    GamePlay.Instance._bombMovesMatrix[row, col] = -1;
                    GamePlay.Instance._listOfSpineAnimations.Add(new SpineAnimation(final, "special_general", "special_general", true, false));
                    GamePlay.Instance._listOfJumping.Remove(this);
                }
            }
        }
        public void Draw(SpriteBatch spriteBatch)
        {
            if (_shoot != null)
                _shoot.Draw(spriteBatch);
        }
    }
}
