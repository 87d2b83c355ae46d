/*
 * Holds one sprite's position, scale, rotation, tint and transparency as plain fields that
 * SpriteAccessor tweens through the getters and setters. Draw combines them at draw time. getColor
 * folds transparency into the tint, and an image name switches Draw and getSource from the whole
 * texture to an atlas frame.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SpriteReader;
using Toy_Blast;

namespace TweenAccesors
{
    /// <summary>
    /// A tweened sprite (SpriteAccessor). With an image name it draws that frame of the atlas in
    /// GamePlay._sprites, otherwise the whole texture, centred on its position.
    /// </summary>
    public class TweenTexture2D
    {
        public Texture2D _image;
        public string _imageName;
        public float _final_scale;

        Vector2 position;
        Vector2 scale;
        float rotation;
        Color color;
        /// <summary>
        /// Starts opaque; getColor multiplies the tint by it.
        /// </summary>
        float transparency = 1;

        public TweenTexture2D(Texture2D image, Vector2 position, Vector2 scale, float rotation, Color color, string imageName = "")
        {
            _image = image;
            this.position = position;
            this.scale = scale;
            this.rotation = rotation;
            this.color = color;
            _imageName = imageName;
        }

        public void SetImage(Texture2D image)
        {
            _image = image;
        }

        public Vector2 getPosition()
        {
            return position;
        }

        public void setPosition(Vector2 position)
        {
            this.position = position;
        }

        public void setPosition(float x, float y)
        {
            position.X = x;
            position.Y = y;
        }

        public Vector2 getScale()
        {
            return scale;
        }

        public float getScaleX()
        {
            return scale.X;
        }

        public float getScaleY()
        {
            return scale.Y;
        }

        public void setScale(float x, float y)
        {
            scale.X = x;
            scale.Y = y;
        }

        public float getRotation()
        {
            return rotation;
        }

        public void setRotation(float rotation)
        {
            this.rotation = rotation;
        }

        public float getTransparency()
        {
            return transparency;
        }

        public void setTransparency(float transparency)
        {
            this.transparency = transparency;
        }

        /// <summary>
        /// Color times float scales all four channels, alpha included, so 0.5 on White halves each
        /// one.
        /// </summary>
        public Color getColor()
        {
            return color * transparency;
        }

        public Rectangle getSource()
        {
            // With a name set, the atlas frame's rectangle is returned instead of the texture
            // bounds.
            if (!string.IsNullOrEmpty(_imageName))
            {
                return GamePlay._sprites[_imageName]._source;
            }
            return _image.Bounds;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            if (!string.IsNullOrEmpty(_imageName))
            {
                SpriteFrame frame = GamePlay._sprites[_imageName];
                // Adding frame.angle turns a frame stored rotated in the atlas back upright, and
                // frame.center centres it on position.
                spriteBatch.Draw(_image, position, frame._source, getColor(), rotation + frame.angle, frame.center, scale, SpriteEffects.None, 0);
            }
            else
            {
                // Width / 2 is integer division, so a 101-pixel-wide texture pivots at 50.
                spriteBatch.Draw(_image, position, null, getColor(), rotation, new Vector2(_image.Width / 2, _image.Height / 2), scale, SpriteEffects.None, 0);
            }
        }
    }
}
