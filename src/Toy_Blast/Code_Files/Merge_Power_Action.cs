/*
 * Plays the animation for a merged power-up on one board cell, then fires the board effect that
 * follows it. The constructor chooses the effect from the action name, builds a tweened sprite
 * centred on the cell and starts a tween whose OnComplete callback sets is_finished. The owner
 * calls Update every frame and passes the object's current index in
 * GamePlay.Instance._list_Of_Merge_Power. Once is_finished is set, Update triggers the matching
 * GamePlay blast or animation and removes the entry at that index. Draw renders the sprite, plus a
 * counter for a moving bomb.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Input;
using MonoGame.Extended.BitmapFonts;

namespace Toy_Blast.Code_Files
{
    class Merge_Power_Action : Shared.StaticThing
    {
        /// <summary>
        /// Board cell of the effect; Position below is the centre of that cell in screen pixels.
        /// </summary>
        public int Row, Col;
        Vector2 Position;
        TweenAccesors.TweenTexture2D _image;
        TweenAccesors.TweenTexture2D _rocket;
        string _action;
        OnComplete _complete;
        int action_count;
        int block_index;
        bool checkForCollect;
        public static bool isBigCross;
        /// <summary>
        /// image_name is used only by move_bomb_explode. _block_index is read by Draw as a 1-based
        /// index into the timer-bomb colour table. _canCheckForCollect is forwarded only when a
        /// Bomb finishes.
        /// </summary>
        public Merge_Power_Action(int _row, int _col, string _action_name, string image_name = "", int _block_index = -1, bool _canCheckForCollect = false)
        {
            Row = _row;
            Col = _col;
            // Cell centre. For example, with leftGap 20, imageWidth 60 and _col 2, X is 20 + 120 +
            // 30 = 170; Y is built the same way from upperGap and imageHeight.
            Position = new Vector2(GamePlay.leftGap + (_col * GamePlay.imageWidth + GamePlay.imageWidth / 2), GamePlay.upperGap + (_row * GamePlay.imageHeight + GamePlay.imageHeight / 2));
            _action = _action_name;
            checkForCollect = _canCheckForCollect;
            // Every tween started for this action shares this one callback, so is_finished turns
            // true when the first of them completes.
            _complete = new OnComplete();
            switch (_action_name)
            {

                case "Big_Bomb_Blast":
                    _image = new TweenAccesors.TweenTexture2D(GamePlay.Instance._assets[13], Position, new Vector2(0.6f, 0.6f), 0, Color.White, "Bomb");
                    // Grows the bomb from 0.6 to 2 times its size over one second with a back-in
                    // ease; its completion lets Update fire the big bomb blast.
                    TweenEngine.Tween.to(_image, (int)GamePlay.TweenTexture2DValues.SCALE, 1f).ease(TweenEngine.TweenEquations.easeInBack).target(2f, 2f)
                        .start(GamePlay.Instance.screenManager.tweenManager).setCallback(_complete);
                    break;
                case "move_bomb_explode":
                    block_index = _block_index;
                    _image = new TweenAccesors.TweenTexture2D(GamePlay.Instance._assets[13], Position, new Vector2(0.85f * GamePlay.Instance.scale_for_orientation, 0.85f * GamePlay.Instance.scale_for_orientation), 0, Color.White, image_name);
                    // The moving bomb grows linearly from 0.85 times the orientation scale up to 2
                    // over one second.
                    TweenEngine.Tween.to(_image, (int)GamePlay.TweenTexture2DValues.SCALE, 1f).ease(TweenEngine.TweenEquations.easeNone).target(2f, 2f)
                        .start(GamePlay.Instance.screenManager.tweenManager).setCallback(_complete);
                    break;
                case "Big_Cross_Blast":
                    _image = new TweenAccesors.TweenTexture2D(GamePlay.Instance._assets[8], Position, new Vector2(1f, 1f), 0, Color.White, "");

                    // The first rocket flies right from the cell centre to 150 px past the screen
                    // width after a 0.2 s delay. The second rocket, rotated 180 degrees, flies to
                    // X = -150.
                    TweenEngine.Tween.to(_image, (int)GamePlay.TweenTexture2DValues.POSITION, 0.5f).ease(TweenEngine.TweenEquations.easeNone).target(GamePlay.Instance.screenManager.device_width + 150, Position.Y)
                        .start(GamePlay.Instance.screenManager.tweenManager).Delay(0.2f).setCallback(_complete);

                    _rocket = new TweenAccesors.TweenTexture2D(GamePlay.Instance._assets[8], Position, new Vector2(0f, 1f), MathHelper.ToRadians(180), Color.White, "");

                    TweenEngine.Tween.to(_rocket, (int)GamePlay.TweenTexture2DValues.POSITION, 0.5f).ease(TweenEngine.TweenEquations.easeNone).target(-150f, Position.Y)
                        .start(GamePlay.Instance.screenManager.tweenManager).Delay(0.2f).setCallback(_complete);
                    // The horizontal sweep clears the row above, the cell's own row and the row
                    // below. Only the middle call passes true as its fifth argument, and rows
                    // outside 0..rows-1 are skipped. Each call is wrapped in setting
                    // VerticalBullet.is_Big_Cross_Blast to true and then false.
                    VerticalBullet.is_Big_Cross_Blast = true;
                    if (_row - 1 >= 0)
                    {
                        GamePlay.Instance.HorizontalGemRowBlast(_row - 1, _col, false, false, false, 8, true);
                    }
                    VerticalBullet.is_Big_Cross_Blast = false;
                    VerticalBullet.is_Big_Cross_Blast = true;
                    {
                        GamePlay.Instance.HorizontalGemRowBlast(_row, _col, false, false, true, 8, true);
                    }
                    VerticalBullet.is_Big_Cross_Blast = false;
                    VerticalBullet.is_Big_Cross_Blast = true;
                    if (_row + 1 < GamePlay.rows)
                    {
                        GamePlay.Instance.HorizontalGemRowBlast(_row + 1, _col, false, false, false, 8, true);
                    }
                    VerticalBullet.is_Big_Cross_Blast = false;

                    // The missile sound plays once, after all three row blasts have been issued.
                    Shared.AudioManager.PlaySound("Missle1");
                    break;
                case "Bomb":
                    _image = new TweenAccesors.TweenTexture2D(GamePlay.Instance._assets[13], Position, new Vector2(0.6f, 0.6f), 0, Color.White, "Bomb");
                    TweenEngine.Tween.to(_image, (int)GamePlay.TweenTexture2DValues.SCALE, 0.5f).ease(TweenEngine.TweenEquations.easeInBack).target(2f, 2f)
                        .start(GamePlay.Instance.screenManager.tweenManager).setCallback(_complete);
                    break;
                default:
                    // Any other name, Move_Cross_Blast included, gets a zero-scale sprite and no
                    // tween, so this object's callback never fires; Update handles
                    // Move_Cross_Blast directly instead.
                    _image = new TweenAccesors.TweenTexture2D(GamePlay.Instance._assets[8], Position, new Vector2(0, 0f), 0, Color.White, "Bomb");
                    break;

            }
        }
        /// <summary>
        /// remove must be this object's current index in _list_Of_Merge_Power, because each
        /// finishing branch removes the entry at that index.
        /// </summary>
        public void Update(int remove)
        {
            // Move_Cross_Blast acts on the first Update without waiting for a tween. It clears the
            // cell's column and row with is_cross_rocket held true for both calls, then removes
            // itself. Its is_finished is never set, so the checks below do nothing afterwards.
            if ((_action == "Move_Cross_Blast"))
            {
                Shared.AudioManager.PlaySound("Missle");
                GamePlay.Instance.Initialize_Achievement(24);
                GamePlay.is_cross_rocket = true;
                GamePlay.Instance.VerticalGemColumnBlast(Row, Col, false, true, true, 8, true);
                GamePlay.Instance.HorizontalGemRowBlast(Row, Col, false, true, true, 8, true);
                GamePlay.is_cross_rocket = false;
                GamePlay.Instance._list_Of_Merge_Power.RemoveAt(remove);
            }
            if (_complete.is_finished)
            {
                if (_action == "Big_Bomb_Blast")
                {
                    GamePlay.Instance.Initialize_Achievement(24);
                    // Shows a 750-point popup at the cell centre, stops the scale tween and hands
                    // the blast to Merge_Power_Action_Start before removing this entry.
                    GamePlay.Instance.listOfMovingScore.Add(new ShowPoints(new Vector2(GamePlay.leftGap + (Col * GamePlay.imageWidth + GamePlay.imageWidth / 2), GamePlay.upperGap + (Row * GamePlay.imageHeight + GamePlay.imageHeight / 2)), 750, ""));
                    GamePlay.Instance.screenManager.tweenManager.killTarget(_image);
                    GamePlay.Instance.Merge_Power_Action_Start(_action, Row, Col);
                    GamePlay.Instance._list_Of_Merge_Power.RemoveAt(remove);
                    return;
                }
                if (_action == "Bomb")
                {
                    // Same as the big bomb but with 270 points, and checkForCollect is passed on
                    // to the blast.
                    GamePlay.Instance.listOfMovingScore.Add(new ShowPoints(new Vector2(GamePlay.leftGap + (Col * GamePlay.imageWidth + GamePlay.imageWidth / 2), GamePlay.upperGap + (Row * GamePlay.imageHeight + GamePlay.imageHeight / 2)), 270, ""));
                    GamePlay.Instance.screenManager.tweenManager.killTarget(_image);
                    GamePlay.Instance.Merge_Power_Action_Start(_action, Row, Col, "", checkForCollect);
                    GamePlay.Instance._list_Of_Merge_Power.RemoveAt(remove);
                    return;
                }
                if (_action == "move_bomb_explode")
                {
                    // A finished moving bomb hands off to an Xml_Animation named move_big_bomb on
                    // the same cell, with no score popup.
                    GamePlay.Instance._xml_animations.Add(new Xml_Animation(Row, Col, "move_big_bomb", true));
                    GamePlay.Instance.screenManager.tweenManager.killTarget(_image);
                    GamePlay.Instance._list_Of_Merge_Power.RemoveAt(remove);
                    return;
                }
                // Big_Cross_Blast runs in two phases. When the horizontal rockets finish
                // (action_count 0), it turns both sprites to fly vertically and clears three
                // columns. On a later frame, once is_finished is set again, it removes itself only
                // after GamePlay's line_Bullets list is empty.
                if (_action == "Big_Cross_Blast")
                {
                    if (action_count == 0)
                    {
                        GamePlay.Instance.Initialize_Achievement(25);
                        // Cleared before the new tweens start so that their completion can be
                        // detected afresh.
                        _complete.is_finished = false;
                        Shared.AudioManager.PlaySound("Missle2");

                        // Stops any tween still on each sprite, then puts it back at the cell
                        // centre facing up or down before its vertical flight.
                        GamePlay.Instance.screenManager.tweenManager.killTarget(_image);
                        _image.setPosition(Position);
                        _image.setRotation(MathHelper.ToRadians(-90f));
                        GamePlay.Instance.screenManager.tweenManager.killTarget(_rocket);
                        _rocket.setPosition(Position);
                        _rocket.setRotation(MathHelper.ToRadians(90f));

                        // One rocket goes up to Y = -100 and the other down to 150 px below the
                        // screen height, each in 0.5 s.
                        TweenEngine.Tween.to(_image, (int)GamePlay.TweenTexture2DValues.POSITION, 0.5f).ease(TweenEngine.TweenEquations.easeNone).target(Position.X, -100)
                         .start(GamePlay.Instance.screenManager.tweenManager).setCallback(_complete);

                        TweenEngine.Tween.to(_rocket, (int)GamePlay.TweenTexture2DValues.POSITION, 0.5f).ease(TweenEngine.TweenEquations.easeNone).target(Position.X, GamePlay.Instance.screenManager.device_height + 150f)
                        .start(GamePlay.Instance.screenManager.tweenManager).setCallback(_complete);
                        // Mirrors the row sweep: columns Col-1, Col and Col+1, skipping columns
                        // outside 0..cols-1, with only the centre column passing true as its fifth
                        // argument.
                        VerticalBullet.is_Big_Cross_Blast = true;
                        if (Col - 1 >= 0)
                        {
                            GamePlay.Instance.VerticalGemColumnBlast(Row, Col - 1, false, false, false, 8, true);
                        }
                        VerticalBullet.is_Big_Cross_Blast = false;
                        VerticalBullet.is_Big_Cross_Blast = true;
                        {
                            GamePlay.Instance.VerticalGemColumnBlast(Row, Col, false, false, true, 8, true);
                        }
                        VerticalBullet.is_Big_Cross_Blast = false;
                        VerticalBullet.is_Big_Cross_Blast = true;
                        if (Col + 1 < GamePlay.cols)
                        {
                            GamePlay.Instance.VerticalGemColumnBlast(Row, Col + 1, false, false, false, 8, true);
                        }
                        VerticalBullet.is_Big_Cross_Blast = false;
                        action_count++;
                    }
                    else
                    {
                        // Until line_Bullets empties, the entry stays in the list and this check
                        // repeats every frame.
                        if (GamePlay.Instance.line_Bullets.Count == 0)
                        {
                            GamePlay.Instance._list_Of_Merge_Power.RemoveAt(remove);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Big_Cross_Blast draws nothing here. move_bomb_explode also draws a "0" counter, so
        /// block_index must be 1 or more for that action.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            if (!(_action == "Big_Cross_Blast"))
            {
                if (_action == "move_bomb_explode")
                {
                    _image.Draw(spriteBatch);
                    // Size of the sprite as drawn. The text is centred in it at half the sprite
                    // scale, then shifted 4 px left and 13 px down, both multiplied by the sprite
                    // scale.
                    float width = _image.getSource().Width * _image.getScaleX(), height = _image.getSource().Height * _image.getScaleY();
                    spriteBatch.DrawString(GamePlay.Instance.Bitmap_Font, "0", new Vector2(
                                                                        _image.getPosition().X - (width / 2f) + ((width - 0.5f * _image.getScaleX() * (GamePlay.Instance.Bitmap_Font.MeasureString("0").Width))) / 2f - (4f * _image.getScaleX()),
                                                                        _image.getPosition().Y - (height / 2f) + ((height - 0.5f * _image.getScaleY() * (GamePlay.Instance.Bitmap_Font.MeasureString("0").Height))) / 2f + (13f * _image.getScaleY())),
                                                                        GamePlay.Instance._timer_bomb_moves_color_actual[block_index - 1], 0f, new Vector2(0, 0), 0.75f * _image.getScale(), Microsoft.Xna.Framework.Graphics.SpriteEffects.None, 0);
                    return;
                }
                _image.Draw(spriteBatch);
            }
        }
    }
    /// <summary>
    /// Tween callback that only records completion. is_finished stays true until code clears it, as
    /// Big_Cross_Blast does between its two phases.
    /// </summary>
    public class OnComplete : TweenEngine.TweenCallback
    {
        public bool is_finished;
        public override void onEvent(int type, TweenEngine.IBaseTween source)
        {
            // Other callback event types are ignored.
            if (type == TweenEngine.TweenCallback.COMPLETE)
            {
                is_finished = true;
            }
        }
    }
}
