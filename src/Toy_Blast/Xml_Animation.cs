/*
 * Plays a named effect as a run of sprite frames: the constructor counts the frames, Update moves
 * a tick counter on, and Draw shows frame tick / 2 + 1 on the texture picked by the name.
 * Update(int) and UpdateForComplete(int) serve two lists, _xml_animations and
 * _xml_animations_to_complete; when the run ends each removes the animation from its own list and
 * then calls Complete, which for three names calls back into GamePlay.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Toy_Blast
{
    /// <summary>
    /// A frame-sequence effect: the frames are GamePlay._sprites entries named prefix + 1, 2, ...
    /// (from animation.xml) on one of GamePlay._animation_assets. A frame lasts two updates. As a
    /// member of _xml_animations it plays once, runs its completion action and removes itself.
    /// </summary>
    class Xml_Animation
    {
        public bool is_move_with_matrix;
        string name;
        int row, col;
        Vector2 position;
        int frame_count;
        int tick;

        /// <summary>
        /// Centres the effect on the board cell: x = leftGap + col * imageWidth + imageWidth / 2,
        /// so with leftGap 20, imageWidth 40 and col 2, x = 20 + 80 + 20 = 120; y is worked out the
        /// same way from row.
        /// </summary>
        public Xml_Animation(int row, int col, string name, bool is_play, bool is_move_with_matrix = false)
            : this(new Vector2(GamePlay.leftGap + col * GamePlay.imageWidth + GamePlay.imageWidth / 2, GamePlay.upperGap + row * GamePlay.imageHeight + GamePlay.imageHeight / 2), name, is_play)
        {
            this.row = row;
            this.col = col;
            this.is_move_with_matrix = is_move_with_matrix;
        }

        public Xml_Animation(Vector2 position, string name, bool is_play)
        {
            this.position = position;
            this.name = name;
            // Counts the consecutive sprites name1, name2, ...; a name with no such sprites gives
            // 0 frames, so Draw shows nothing and the first Update already ends the run.
            while (GamePlay._sprites.ContainsKey(name + (frame_count + 1)))
                frame_count++;
        }

        /// <summary>
        /// Texture of each effect's frames: bubble_animation, CrossBombEffect, light.png,
        /// anim2.png, and anim.png for the rest.
        /// </summary>
        private Texture2D Texture()
        {
            Texture2D[] assets = GamePlay.Instance._animation_assets;
            switch (name)
            {
                case "bubble":
                    return assets[2];
                case "move_big_bomb":
                case "citiexi_":
                    return assets[1];
                case "dianhu_":
                    return assets[7];
                case "hammer":
                case "ice_create":
                case "star_anim":
                    return assets[4];
                default:
                    return assets[3];
            }
        }

        /// <summary>
        /// Advances one update; true when the last frame has been shown, and the sequence starts
        /// again.
        /// </summary>
        public bool Update()
        {
            tick++;
            // With 12 frames the run ends on the 24th update; in between tick runs from 0 to 23,
            // and tick / 2 + 1 shows frames 1 to 12, each for two updates.
            if (tick >= frame_count * 2)
            {
                tick = 0;
                return true;
            }
            return false;
        }

        public void Update(int index)
        {
            if (Update())
            {
                // It leaves the list before Complete runs, so any game action the effect triggers
                // finds the list already without it.
                GamePlay.Instance._xml_animations.Remove(this);
                Complete();
            }
        }

        public void UpdateForComplete(int index)
        {
            if (Update())
            {
                GamePlay.Instance._xml_animations_to_complete.Remove(this);
                Complete();
            }
        }

        private void Complete()
        {
            switch (name)
            {
                case "hammer":
                    GamePlay.Instance.Action_After_Effect(0);
                    break;
                case "citiexi_":
                    GamePlay.Instance.All_Blast_Action();
                    break;
                case "move_big_bomb":
                    // The timer bomb went off.
                    GamePlay.Instance.FailedGame();
                    break;
            }
        }

        /// <summary>
        /// Starts the run again from frame 1 without ending it or calling Complete.
        /// </summary>
        public void Reset()
        {
            tick = 0;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            Draw(spriteBatch, 0f, position, Vector2.One);
        }

        public void Draw(SpriteBatch spriteBatch, Vector2 offset)
        {
            Draw(spriteBatch, 0f, position + offset, Vector2.One);
        }

        public void Draw(SpriteBatch spriteBatch, float rotation, Vector2 position, float scale)
        {
            Draw(spriteBatch, rotation, position, new Vector2(scale, scale));
        }

        /// <summary>
        /// The extra rotation is added to the frame's own angle, and the frame's centre is used as
        /// the origin, so position marks the middle of the effect.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch, float rotation, Vector2 position, Vector2 scale)
        {
            if (frame_count == 0)
                return;
            SpriteReader.SpriteFrame frame = GamePlay._sprites[name + (tick / 2 + 1)];
            spriteBatch.Draw(Texture(), position, frame._source, Color.White, frame.angle + rotation, frame.center, scale, SpriteEffects.None, 0);
        }
    }
}
