using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Toy_Blast.Code_Files
{
    /// <summary>
    /// A knocked-off pin flying on a ballistic arc off the screen: launched at angle (degrees
    /// above the horizontal, to the right for direction 1) with speed pixels a frame, spinning
    /// from rotation (degrees).
    /// </summary>
    class ProjectileMotion : Shared.StaticThing
    {
        private const float gravity = 0.5f;
        private string image_name;
        private Vector2 position, velocity;
        private float rotation, spin;

        public ProjectileMotion(string _image_name, float _x, float _y, int _direction, int _angle, int _speed, int _rotation)
        {
            image_name = _image_name;
            position = new Vector2(_x, _y);
            float radians = MathHelper.ToRadians(_angle);
            velocity = new Vector2(_direction * _speed * (float)Math.Cos(radians), -_speed * (float)Math.Sin(radians));
            rotation = MathHelper.ToRadians(_rotation);
            spin = velocity.X >= 0 ? 0.15f : -0.15f;
        }

        /// <summary>
        /// Moves one frame; the pin leaves GamePlay.listOfProjectileStone below the screen.
        /// </summary>
        public void Update()
        {
            position += velocity;
            velocity.Y += gravity;
            rotation += spin;
            if (position.Y > GamePlay.Instance.screenManager.device_height + GamePlay.imageHeight)
                GamePlay.Instance.listOfProjectileStone.Remove(this);
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(GamePlay.Instance._assets[13], position, GamePlay._sprites[image_name]._source, Color.White, GamePlay._sprites[image_name].angle + rotation,
                GamePlay._sprites[image_name].center, 0.4f, SpriteEffects.None, 0);
        }
    }
}
