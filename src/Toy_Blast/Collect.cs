/*
 * Represents one item flying from the board to a level-goal icon and counts it against that goal.
 * Each constructor works out the start point, goal position and sprite, then calls AddLevelTarget,
 * which at once takes one off the goal's Target_count. The tween toward the goal starts only if
 * the goal still needed the item; otherwise the object is marked for removal and may show a burst
 * effect instead. Update, given the object's index in GamePlay._listOfCollect, removes a marked
 * object at once, or removes it on arrival after bumping the goal icon, lowering
 * Level_display_count and adding a tick when that count reaches zero.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Shared;
using System;
using TweenAccesors;

namespace Toy_Blast
{
    class Collect : StaticThing
    {
        public Vector2 current;
        /// <summary>
        /// Goal icon position taken from the target entry; Update detects arrival by exact equality
        /// with it.
        /// </summary>
        private Vector2 final;

        private TweenTexture2D tweenObject;

        private float speed;
        public int scale;
        /// <summary>
        /// Amount counted per item; every constructor sets it to 1.
        /// </summary>
        public int score;

        /// <summary>
        /// Index into GamePlay._list_of_target, also used as the key for ticks.
        /// </summary>
        private int position_in_list;

        /// <summary>
        /// One sound instance shared by every Collect.
        /// </summary>
        private static AudioEffect _sound = new AudioEffect("collect", 4);
        /// <summary>
        /// Set when the goal was already complete at creation; Update then removes the object on
        /// its first call.
        /// </summary>
        private bool deleteObject;

        public bool canMove;

        /// <summary>
        /// Sprite and texture come from the goal's mapping entry, with textures taken from
        /// LevelPage. _final_scale is set to 0, so arrival plays no sound.
        /// </summary>
        public Collect(Vector2 current_pos, int position, float delay = 0f)
        {
            position_in_list = position;

            current = new Vector2(current_pos.X, current_pos.Y);
            final = GamePlay.Instance._list_of_target[position].position;

            speed = Vector2.Distance(current, final) / 50;

            scale = 0;
            score = 1;

            string _img_name = GamePlay.Instance._image_mapping_data[GamePlay.Instance._list_of_target[position].Index].image_name;
            int _texture_index = GamePlay.Instance._image_mapping_data[GamePlay.Instance._list_of_target[position].Index].texture_index;

            int val = GamePlay.Instance._list_of_target[position].Matrix_value;

            if (val >= 1 && val <= 5)
            {
                _img_name = GamePlay.Instance._image_mapping_data[GamePlay.Instance._list_of_target[position].Index].image_name;
                _texture_index = GamePlay.Instance._image_mapping_data[GamePlay.Instance._list_of_target[position].Index].texture_index;
            }

            Vector2 _scale = new Vector2(GamePlay.Instance._image_mapping_data[GamePlay.Instance._list_of_target[position].Index].scale, GamePlay.Instance._image_mapping_data[GamePlay.Instance._list_of_target[position].Index].scale);
            float _final_scale = GamePlay.Instance._list_of_target[position]._default_scale;

            // Pins start at scale 0 and use tween mode 3 instead of 0.
            if (_img_name == "Bowling_Pin" || _img_name == "Colored_Bowling_Pin")
            {
                _scale = new Vector2(0, 0);
            }

            tweenObject = new TweenTexture2D(LevelPage.Instance._textures[_texture_index], current, _scale, 0, Color.White, _img_name);
            tweenObject._final_scale = 0;

            canMove = true;

            if (!AddLevelTarget())
            {
                if (_img_name == "Bowling_Pin" || _img_name == "Colored_Bowling_Pin")
                {
                    GamePlay.Instance.UpdateTween(tweenObject, final, current, delay, 3);
                }
                else
                    GamePlay.Instance.UpdateTween(tweenObject, final, current, delay, 0);
            }
        }

        /// <summary>
        /// Stops a second tick from being added for the same goal.
        /// </summary>
        private bool CheckForTickAdded()
        {
            for (int i = 0; i < GamePlay.Instance._list_of_tick.Count; i++)
            {
                if (position_in_list == GamePlay.Instance._list_of_tick[i].position)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// To Recollect item when the board is locked.
        /// </summary>
        public Collect(Vector2 current_pos, int position, int _texture_index, string _image_name, float scale = 1f, float delay = 0f)
        {
            // Takes its texture from GamePlay._assets instead of the LevelPage textures, and grows
            // to the goal's default scale.
            position_in_list = position;

            current = new Vector2(current_pos.X, current_pos.Y);
            final = GamePlay.Instance._list_of_target[position].position;

            speed = Vector2.Distance(current, final) / 50;

            this.scale = 0;
            score = 1;

            Vector2 _scale = new Vector2(scale, scale);

            // Bowling_Pin ignores the scale argument and uses 0.53.
            if (_image_name == "Bowling_Pin")
            {
                _scale = new Vector2(0.53f, 0.53f);
            }

            tweenObject = new TweenTexture2D(GamePlay.Instance._assets[_texture_index], current, _scale, 0, Color.White, _image_name);
            tweenObject._final_scale = GamePlay.Instance._list_of_target[position]._default_scale;

            canMove = true;

            if (!AddLevelTarget())
                GamePlay.Instance.UpdateTween(tweenObject, final, current, delay, 0);
            else
            {
                // Toast still flies when the goal is already complete, because clearing
                // deleteObject keeps it alive. Other items show a burst at the start point
                // instead.
                if (_image_name == "Toast")
                {
                    deleteObject = false;
                    GamePlay.Instance.UpdateTween(tweenObject, final, current, delay, 0);
                }
                else
                    GamePlay.Instance._supernova_particle_effects.Add(new Code_Files.SuperNova_Particle_Effect(_image_name, current_pos));
            }
        }

        /// <summary>
        /// If the goal is already complete, nothing is shown and Update removes the object.
        /// </summary>
        public Collect(int row, int col, int position, int _texture_index, string _image_name, float scale = 1f, float delay = 0f)
        {
            position_in_list = position;

            // Cell centre: the cell origin plus half a cell in each direction.
            current = new Vector2(GamePlay.leftGap + col * GamePlay.imageWidth, GamePlay.upperGap + row * GamePlay.imageHeight) + new Vector2(GamePlay.imageWidth / 2, GamePlay.imageHeight / 2);
            final = GamePlay.Instance._list_of_target[position].position;

            speed = Vector2.Distance(current, final) / 50;

            this.scale = 0;
            score = 1;

            Vector2 _scale = new Vector2(scale, scale);

            if (_image_name == "Bowling_Pin")
            {
                _scale = new Vector2(0.53f, 0.53f);
            }

            tweenObject = new TweenTexture2D(LevelPage.Instance._textures[_texture_index], current, _scale, 0, Color.White, _image_name);
            tweenObject._final_scale = GamePlay.Instance._list_of_target[position]._default_scale;

            canMove = true;

            if (!AddLevelTarget())
                GamePlay.Instance.UpdateTween(tweenObject, final, current, delay, 0);
        }

        /// <summary>
        /// not_visible keeps the scale at 0 from start to end, uses tween mode 3 and silences the
        /// arrival sound. is_in_merge suppresses the completion effects.
        /// </summary>
        public Collect(int row, int col, int position, float delay = 0f, bool not_visible = false, bool is_in_merge = false)
        {
            position_in_list = position;

            current = new Vector2(GamePlay.leftGap + col * GamePlay.imageWidth, GamePlay.upperGap + row * GamePlay.imageHeight) + new Vector2(GamePlay.imageWidth / 2, GamePlay.imageHeight / 2);
            final = GamePlay.Instance._list_of_target[position].position;

            speed = Vector2.Distance(current, final) / 50;

            scale = 0;
            score = 1;

            string _img_name = GamePlay.Instance._image_mapping_data[GamePlay.Instance._list_of_target[position].Index].image_name;
            int _texture_index = GamePlay.Instance._image_mapping_data[GamePlay.Instance._list_of_target[position].Index].texture_index;

            int val = GamePlay.Instance._list_of_target[position].Matrix_value;

            if (val >= 1 && val <= 5)
            {
                _img_name = GamePlay.Instance._image_mapping_data[GamePlay.Instance._list_of_target[position].Index].image_name;
                _texture_index = GamePlay.Instance._image_mapping_data[GamePlay.Instance._list_of_target[position].Index].texture_index;
            }

            Vector2 _scale = new Vector2(GamePlay.Instance._image_mapping_data[GamePlay.Instance._list_of_target[position].Index].scale, GamePlay.Instance._image_mapping_data[GamePlay.Instance._list_of_target[position].Index].scale);
            float _final_scale = GamePlay.Instance._list_of_target[position]._default_scale;

            if (not_visible)
            {
                _scale = new Vector2(0, 0);
                _final_scale = 0;
            }

            tweenObject = new TweenTexture2D(GamePlay.Instance._assets[_texture_index], current, _scale, 0, Color.White, _img_name);
            tweenObject._final_scale = _final_scale;

            canMove = true;

            if (!AddLevelTarget())
            {
                if (not_visible)
                    GamePlay.Instance.UpdateTween(tweenObject, final, current, delay, 3);
                else
                    GamePlay.Instance.UpdateTween(tweenObject, final, current, delay, 0);
            }
            else
            {
                if (!is_in_merge)
                {
                    // Beach_Ball bursts with its own frame list, LaunchPad_2 flies anyway as Toast
                    // does, and other items get the goal's default burst.
                    if (_img_name == "Beach_Ball")
                        GamePlay.Instance._supernova_particle_effects.Add(new Code_Files.SuperNova_Particle_Effect(1, row, col, new int[] { 11, 12, 13, 14, 11 }));
                    else if (_img_name == "LaunchPad_2")
                    {
                        deleteObject = false;
                        GamePlay.Instance.UpdateTween(tweenObject, final, current, delay, 0);
                    }
                    else
                        GamePlay.Instance._supernova_particle_effects.Add(new Code_Files.SuperNova_Particle_Effect(GamePlay.Instance._list_of_target[position].Index, row, col, false));
                }
            }
        }

        /// <summary>
        /// remove must be this object's current index in _listOfCollect, because RemoveAt uses it
        /// directly.
        /// </summary>
        public void Update(int remove)
        {
            if (deleteObject)
            {
                GamePlay.Instance._listOfCollect.RemoveAt(remove);
                return;
            }

            // Exact vector equality relies on the tween ending precisely at final.
            if (tweenObject.getPosition() == final)
            {
                GamePlay.Instance._list_of_target[position_in_list].Scale();
                // Plays a bubble animation 70 px above the goal icon.
                GamePlay.Instance._xml_animations.Add(new Xml_Animation(final - new Vector2(0, 70), "bubble", true));

                if (tweenObject._final_scale != 0f)             //to ignore sound when new element appear's
                    _sound.PlaySound();

                // The display count drops only on arrival, while Target_count dropped at creation,
                // so the on-screen counter lags the logical one during the flight.
                AddTarget();

                GamePlay.Instance._listOfCollect.RemoveAt(remove);
            }
        }

        /// <summary>
        /// Example: Target_count 1 becomes 0 and the method returns false, so the item flies.
        /// Target_count 0 would go to −1, so it is clamped at 0, the object is marked for deletion,
        /// and the method returns true.
        /// </summary>
        private bool AddLevelTarget()
        {
            if (GamePlay.Instance._list_of_target[position_in_list].Target_count - score >= 0)          //Level Target count
            {
                GamePlay.Instance._list_of_target[position_in_list].Target_count -= score;
                return false;
            }
            else
            {
                GamePlay.Instance._list_of_target[position_in_list].Target_count = 0;
                deleteObject = true;
                return true;
            }
        }

        /// <summary>
        /// Example: display count 3 becomes 2. At 1, the subtraction gives 0, which is not above 0,
        /// so the count is set to 0 and a tick is added if none exists yet.
        /// </summary>
        private void AddTarget()
        {
            if (GamePlay.Instance._list_of_target[position_in_list].Level_display_count - score > 0)          //Level easy count
            {
                GamePlay.Instance._list_of_target[position_in_list].Level_display_count -= score;
            }
            else
            {
                GamePlay.Instance._list_of_target[position_in_list].Level_display_count = 0;
                if (!CheckForTickAdded())
                {
                    GamePlay.Instance._list_of_tick.Add(new Tick(position_in_list));
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // Position and scale come entirely from the tween object.
            tweenObject.Draw(spriteBatch);
        }
    }
}
