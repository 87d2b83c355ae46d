/*
 * Each instance starts its own 0.6-second flight tween as it is built, so nothing else needs
 * starting. It keeps row and col for the landing.
 */
using Microsoft.Xna.Framework;
using Toy_Blast.Code_Files;
using TweenEngine;

namespace Toy_Blast
{
    /// <summary>
    /// A bubble flying to cell (row, col); GamePlay marks the cell bubbled once it lands.
    /// </summary>
    class Bubble_Shoot : Shared.StaticThing
    {
        public TweenAccesors.TweenObject _position = new TweenAccesors.TweenObject();
        public OnComplete complete = new OnComplete();
        public int row, col;

        public Bubble_Shoot(Vector2 _start, int _row, int _col, float _delay)
        {
            row = _row;
            col = _col;
            _position.Location = _start;
            // Targets the cell centre, e.g. leftGap 20, imageWidth 50, col 2 gives 20 + 100 + 25 =
            // 145. easeInBack pulls back before flying, the delay staggers several bubbles, and
            // complete is attached as the tween's callback.
            Tween.to(_position, (int)GamePlay.TweenObjectValues.POSITION_XY, 0.6f).ease(TweenEquations.easeInBack)
                .target(GamePlay.leftGap + _col * GamePlay.imageWidth + GamePlay.imageWidth / 2, GamePlay.upperGap + _row * GamePlay.imageHeight + GamePlay.imageHeight / 2)
                .Delay(_delay).start(GamePlay.Instance.screenManager.tweenManager).setCallback(complete);
        }
    }
}
