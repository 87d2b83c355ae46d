/*
 * Sets up the gameplay screen and its lookup tables, and plays the achievement banner and the
 * failure hand-off. Initialize builds the tween objects, sprite and particle animations and the
 * text scale. On its first run it also fills three tables keyed by cell type names: image data
 * (through CreateImageMapping and Add_Data_To_Image_Mapping), match numbers, and toy vectors.
 * Initialize_Achievement resets one shared banner sprite and runs a timed tween timeline on the
 * screen manager's tween manager. FailedGame sets the summary flags and then switches to the
 * GameSummary screen.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using TweenAccesors;
using Shared;

using static TweenEngine.Tween;
using Toy_Blast.Code_Files;
using Microsoft.Xna.Framework.Input.Touch;

namespace Toy_Blast
{
    sealed partial class GamePlay : Shared.GameScreen
    {
        /// <summary>
        /// Builds objects that are recreated on every call, then fills the lookup tables only while
        /// they are still empty, and calls base.Initialize last, once this screen's own fields are
        /// set.
        /// </summary>
        public override void Initialize()
        {
            _tweenObject = new TweenObject();
            // Two separate tween objects are kept so that only the movement one bounces;
            // _tweenObject keeps whatever default equation TweenObject has.
            _tweenObjectMovement = new TweenObject();
            _tweenObjectMovement.Equation = TweenEngine.TweenEquations.easeOutBounce;

            // The star starts at (-200, -200), which is above and left of the screen's top-left
            // origin, so it stays out of view until something repositions it.
            _crystal_star = new TweenTexture2D(_particle[16], new Vector2(-200, -200), new Vector2(0, 0), 0.0f, Color.White, "");
            // The no-more-matches sprite is centred with integer division, e.g. a width of 481
            // gives an x of 240.
            _no_more_match = new TweenTexture2D(_assets[27], new Vector2(Device_Width / 2, Device_Height / 2), new Vector2(0, 0), 0.0f, Color.White);
            _no_match_callback = new OnComplete();

            // This particle position is a fixed pair of numbers and does not follow Device_Width
            // or Device_Height.
            _animation = new Particle_Animation(new Vector2(240, 400));
            _achievement_text = new TweenTexture2D(Instance._assets[22], new Vector2(0, 0), new Vector2(0, 0), 0.0f,
                                Color.White, "");
            // These three animations share the same 5 and 4 arguments and differ only in their
            // name prefix.
            _light = new Xml_Animation(5, 4, "dianhu_", true, false);
            _butter_fly = new Xml_Animation(5, 4, "effects_ladybugEffect_", true, false);
            _rope_burn = new SuperNova_Particle_Effect("bomb_rope", new Vector2(0, 0));
            _ice_shine = new Xml_Animation(5, 4, "gems_icedidle_", true, false);

            // Only the two listed languages set Text_Scaling; any other value leaves it as it was
            // before this call.
            switch (ScreenManager.language)
            {
                case ScreenManager.Language.English:
                    Text_Scaling = 0.65f;
                    break;
                case ScreenManager.Language.NonEnglish:
                    Text_Scaling = 0.45f;
                    break;
            }

            // CreateImageMapping fills both _image_mapping_data and _matching_mapping, and this
            // guard checks only the first. A repeated Initialize therefore skips both, rather than
            // adding keys that are already present.
            if (_image_mapping_data.Count == 0)
            {
                CreateImageMapping();
            }
            // Each Move_ and Fixed_ variant of a toy maps to the same vector. The third component
            // runs 0 to 3, one value per toy number. Toy Five has an image mapping but no entry
            // here, so a lookup for it finds nothing.
            if (toy_string_to_list_index.Count == 0)
            {
                toy_string_to_list_index.Add("Move_Toy_One", new Vector3(0, -6, 0));
                toy_string_to_list_index.Add("Fixed_Toy_One", new Vector3(0, -6, 0));
                toy_string_to_list_index.Add("Move_Toy_Two", new Vector3(0, -6, 1));
                toy_string_to_list_index.Add("Fixed_Toy_Two", new Vector3(0, -6, 1));
                toy_string_to_list_index.Add("Move_Toy_Three", new Vector3(0, 2, 2));
                toy_string_to_list_index.Add("Fixed_Toy_Three", new Vector3(0, 2, 2));
                toy_string_to_list_index.Add("Move_Toy_Four", new Vector3(5, 0, 3));
                toy_string_to_list_index.Add("Fixed_Toy_Four", new Vector3(5, 0, 3));
            }

            base.Initialize();
        }

        /// <summary>
        /// Shows the achievement banner picked by set_image, which indexes SpriteArray directly, so
        /// the index must be in range for that array. Values 24 to 28 also play a sound, and any
        /// other index shows the banner silently.
        /// </summary>
        public void Initialize_Achievement(int set_image)
        { 
            // Kills any tweens still running on the banner from an earlier call. Without this, the
            // old timeline and the new one would write to the same sprite at once.
            screenManager.tweenManager.killTarget(_achievement_text);
            // The start state is set before the timeline is built, because the waypoints below
            // read the position at build time.
            _achievement_text.setPosition(new Vector2(Device_Width / 2, Device_Height / 2));
            _achievement_text.SetImage(SpriteArray[set_image]);
            _achievement_text.setScale(0f, 0f);
            _achievement_text.setTransparency(1.0f);

            // The sequence runs its first tween for 0.5 s and then starts a parallel group. Both
            // tweens in that group wait 0.05 s, so the 2 s path ends at about 2.55 s and the 1.25
            // s tween ends at about 1.8 s.
            TweenEngine.Timeline.
                // Tween at 0s
                createSequence().beginSequence().
                    push(TweenEngine.Tween.to(_achievement_text, 3, 0.5f).target(0.75f, 0.75f).
                    ease(TweenEngine.TweenEquations.easeNone)).
                    // Tween at 0.5s
                    beginParallel().
                        push(TweenEngine.Tween.to(_achievement_text, 1, 2f).
                        target(_achievement_text.getPosition().X + 10, _achievement_text.getPosition().Y - 100).
                        ease(TweenEngine.TweenEquations.easeNone).
                        waypoint(_achievement_text.getPosition().X + 10, _achievement_text.getPosition().Y - 10).
                        waypoint(_achievement_text.getPosition().X, _achievement_text.getPosition().Y - 20).
                        waypoint(_achievement_text.getPosition().X + 10, _achievement_text.getPosition().Y - 40).
                        waypoint(_achievement_text.getPosition().X, _achievement_text.getPosition().Y - 60).
                        waypoint(_achievement_text.getPosition().X + 10, _achievement_text.getPosition().Y - 80).
                        Delay(0.05f)).
                        push(TweenEngine.Tween.to(_achievement_text, 5, 1.25f).target(0.0f).
                        ease(TweenEngine.TweenEquations.easeNone).
                        Delay(0.05f)).
                    end().
                end().
                start(Instance.screenManager.tweenManager);

            // Cases 26 and 28 play the same sound, so two banner images share one cue.
            switch (set_image)
            {
                case 24:

                    AudioManager.PlaySound("pop_nice");
                    break;
                case 25:

                    AudioManager.PlaySound("pop_great");
                    break;
                case 26:

                    AudioManager.PlaySound("pop_fantastic");
                    break;
                case 27:

                    AudioManager.PlaySound("pop_wonderful");
                    break;
                case 28:

                    AudioManager.PlaySound("pop_fantastic");
                    break;
            }
        }

        /// <summary>
        /// Fills the image table and the match-number table once. Each family of colour variants
        /// uses suffixes 1 to 6, which map to _blocks_color[0] to [5]. For example, Move_Hat3 gets
        /// "Hat_" + _blocks_color[2]. _blocks_color therefore needs at least six entries before
        /// this runs.
        /// </summary>
        void CreateImageMapping()
        {
            // Plain blocks use the colour name itself as the image name; the other families add a
            // prefix or suffix around it.
            Add_Data_To_Image_Mapping("Move_Block1", _blocks_color[0], 13, 0.52f);
            Add_Data_To_Image_Mapping("Move_Block2", _blocks_color[1], 13, 0.52f);
            Add_Data_To_Image_Mapping("Move_Block3", _blocks_color[2], 13, 0.52f);
            Add_Data_To_Image_Mapping("Move_Block4", _blocks_color[3], 13, 0.52f);
            Add_Data_To_Image_Mapping("Move_Block5", _blocks_color[4], 13, 0.52f);
            Add_Data_To_Image_Mapping("Move_Block6", _blocks_color[5], 13, 0.52f);

            Add_Data_To_Image_Mapping("Move_Block_Crystal1", "Crystal_" + _blocks_color[0], 13, 0.52f);
            Add_Data_To_Image_Mapping("Move_Block_Crystal2", "Crystal_" + _blocks_color[1], 13, 0.52f);
            Add_Data_To_Image_Mapping("Move_Block_Crystal3", "Crystal_" + _blocks_color[2], 13, 0.52f);
            Add_Data_To_Image_Mapping("Move_Block_Crystal4", "Crystal_" + _blocks_color[3], 13, 0.52f);
            Add_Data_To_Image_Mapping("Move_Block_Crystal5", "Crystal_" + _blocks_color[4], 13, 0.52f);
            Add_Data_To_Image_Mapping("Move_Block_Crystal6", "Crystal_" + _blocks_color[5], 13, 0.52f);

            Add_Data_To_Image_Mapping("Move_Hat1", "Hat_" + _blocks_color[0], 13, 0.38f);
            Add_Data_To_Image_Mapping("Move_Hat2", "Hat_" + _blocks_color[1], 13, 0.38f);
            Add_Data_To_Image_Mapping("Move_Hat3", "Hat_" + _blocks_color[2], 13, 0.38f);
            Add_Data_To_Image_Mapping("Move_Hat4", "Hat_" + _blocks_color[3], 13, 0.38f);
            Add_Data_To_Image_Mapping("Move_Hat5", "Hat_" + _blocks_color[4], 13, 0.38f);
            Add_Data_To_Image_Mapping("Move_Hat6", "Hat_" + _blocks_color[5], 13, 0.38f);

            // Bowling pins and several other families use scale 1f, while blocks use 0.52f; each
            // scale is stored per key and not derived from any other value.
            Add_Data_To_Image_Mapping("Bowling_Pin1", "Pin_" + _blocks_color[0], 13, 1f);
            Add_Data_To_Image_Mapping("Bowling_Pin2", "Pin_" + _blocks_color[1], 13, 1f);
            Add_Data_To_Image_Mapping("Bowling_Pin3", "Pin_" + _blocks_color[2], 13, 1f);
            Add_Data_To_Image_Mapping("Bowling_Pin4", "Pin_" + _blocks_color[3], 13, 1f);
            Add_Data_To_Image_Mapping("Bowling_Pin5", "Pin_" + _blocks_color[4], 13, 1f);
            Add_Data_To_Image_Mapping("Bowling_Pin6", "Pin_" + _blocks_color[5], 13, 1f);
            Add_Data_To_Image_Mapping("Colored_Bowling_Pin", "Colored_Bowling_Pin", 13, 1f);

            Add_Data_To_Image_Mapping("Move_Color_Blast_1", "Cube_" + _blocks_color[0], 13, 0.52f);
            Add_Data_To_Image_Mapping("Move_Color_Blast_2", "Cube_" + _blocks_color[1], 13, 0.52f);
            Add_Data_To_Image_Mapping("Move_Color_Blast_3", "Cube_" + _blocks_color[2], 13, 0.52f);
            Add_Data_To_Image_Mapping("Move_Color_Blast_4", "Cube_" + _blocks_color[3], 13, 0.52f);
            Add_Data_To_Image_Mapping("Move_Color_Blast_5", "Cube_" + _blocks_color[4], 13, 0.52f);
            Add_Data_To_Image_Mapping("Move_Color_Blast_6", "Cube_" + _blocks_color[5], 13, 0.52f);

            // Fixed colour blasts reuse the Cube_ images and the 0.52f scale of the moving ones,
            // so the two keys differ only in name.
            Add_Data_To_Image_Mapping("Fixed_Color_Blast_1", "Cube_" + _blocks_color[0], 13, 0.52f);
            Add_Data_To_Image_Mapping("Fixed_Color_Blast_2", "Cube_" + _blocks_color[1], 13, 0.52f);
            Add_Data_To_Image_Mapping("Fixed_Color_Blast_3", "Cube_" + _blocks_color[2], 13, 0.52f);
            Add_Data_To_Image_Mapping("Fixed_Color_Blast_4", "Cube_" + _blocks_color[3], 13, 0.52f);
            Add_Data_To_Image_Mapping("Fixed_Color_Blast_5", "Cube_" + _blocks_color[4], 13, 0.52f);
            Add_Data_To_Image_Mapping("Fixed_Color_Blast_6", "Cube_" + _blocks_color[5], 13, 0.52f);

            Add_Data_To_Image_Mapping("Move_Jar1", "Jar_" + _blocks_color[0], 13, 0.65f);
            Add_Data_To_Image_Mapping("Move_Jar2", "Jar_" + _blocks_color[1], 13, 0.65f);
            Add_Data_To_Image_Mapping("Move_Jar3", "Jar_" + _blocks_color[2], 13, 0.65f);
            Add_Data_To_Image_Mapping("Move_Jar4", "Jar_" + _blocks_color[3], 13, 0.65f);
            Add_Data_To_Image_Mapping("Move_Jar5", "Jar_" + _blocks_color[4], 13, 0.65f);
            Add_Data_To_Image_Mapping("Move_Jar6", "Jar_" + _blocks_color[5], 13, 0.65f);

            Add_Data_To_Image_Mapping("Fixed_Jar1", "Jar_" + _blocks_color[0], 13, 0.65f);
            Add_Data_To_Image_Mapping("Fixed_Jar2", "Jar_" + _blocks_color[1], 13, 0.65f);
            Add_Data_To_Image_Mapping("Fixed_Jar3", "Jar_" + _blocks_color[2], 13, 0.65f);
            Add_Data_To_Image_Mapping("Fixed_Jar4", "Jar_" + _blocks_color[3], 13, 0.65f);
            Add_Data_To_Image_Mapping("Fixed_Jar5", "Jar_" + _blocks_color[4], 13, 0.65f);
            Add_Data_To_Image_Mapping("Fixed_Jar6", "Jar_" + _blocks_color[5], 13, 0.65f);

            Add_Data_To_Image_Mapping("Move_Fly1", "ButterFly_" + _blocks_color[0], 13, 0.94f);
            Add_Data_To_Image_Mapping("Move_Fly2", "ButterFly_" + _blocks_color[1], 13, 0.94f);
            Add_Data_To_Image_Mapping("Move_Fly3", "ButterFly_" + _blocks_color[2], 13, 0.94f);
            Add_Data_To_Image_Mapping("Move_Fly4", "ButterFly_" + _blocks_color[3], 13, 0.94f);
            Add_Data_To_Image_Mapping("Move_Fly5", "ButterFly_" + _blocks_color[4], 13, 0.94f);
            Add_Data_To_Image_Mapping("Move_Fly6", "ButterFly_" + _blocks_color[5], 13, 0.94f);

            Add_Data_To_Image_Mapping("Move_Fly_Lock1", "Cage_ButterFly_" + _blocks_color[0], 13, 0.93f);
            Add_Data_To_Image_Mapping("Move_Fly_Lock2", "Cage_ButterFly_" + _blocks_color[1], 13, 0.93f);
            Add_Data_To_Image_Mapping("Move_Fly_Lock3", "Cage_ButterFly_" + _blocks_color[2], 13, 0.93f);
            Add_Data_To_Image_Mapping("Move_Fly_Lock4", "Cage_ButterFly_" + _blocks_color[3], 13, 0.93f);
            Add_Data_To_Image_Mapping("Move_Fly_Lock5", "Cage_ButterFly_" + _blocks_color[4], 13, 0.93f);
            Add_Data_To_Image_Mapping("Move_Fly_Lock6", "Cage_ButterFly_" + _blocks_color[5], 13, 0.93f);

            // Blocks under a first-level cage map to the same plain colour image and scale as
            // Move_BlockN.
            Add_Data_To_Image_Mapping("Fixed_Cage1_Block1", _blocks_color[0], 13, 0.52f);
            Add_Data_To_Image_Mapping("Fixed_Cage1_Block2", _blocks_color[1], 13, 0.52f);
            Add_Data_To_Image_Mapping("Fixed_Cage1_Block3", _blocks_color[2], 13, 0.52f);
            Add_Data_To_Image_Mapping("Fixed_Cage1_Block4", _blocks_color[3], 13, 0.52f);
            Add_Data_To_Image_Mapping("Fixed_Cage1_Block5", _blocks_color[4], 13, 0.52f);
            Add_Data_To_Image_Mapping("Fixed_Cage1_Block6", _blocks_color[5], 13, 0.52f);

            //Blast
            Add_Data_To_Image_Mapping("Move_Horizontal_Blast", "Horizontal", 13, 0.35f);
            // The fixed versions of the horizontal, vertical and bomb blasts below use the same
            // images as these moving ones but smaller scales: 0.3f against 0.35f, and 0.5f against
            // 0.6f.
            Add_Data_To_Image_Mapping("Move_Vertical_Blast", "Vertical", 13, 0.35f);
            Add_Data_To_Image_Mapping("Move_Bomb_Blast", "Bomb", 13, 0.6f);
            Add_Data_To_Image_Mapping("H_V_Blast", "Rotor", 13, 0.5f);

            Add_Data_To_Image_Mapping("Fixed_Horizontal_Blast", "Horizontal", 13, 0.3f);
            Add_Data_To_Image_Mapping("Fixed_Vertical_Blast", "Vertical", 13, 0.3f);
            Add_Data_To_Image_Mapping("Fixed_Bomb_Blast", "Bomb", 13, 0.5f);

            //Toy
            Add_Data_To_Image_Mapping("Move_Toy_One", "Toy_One", 13, 0.47f);
            // Move and Fixed toys one to four share image and scale. Toy Five maps to a launch pad
            // image at 0.6f and has no Fixed_ counterpart.
            Add_Data_To_Image_Mapping("Move_Toy_Two", "Toy_Two", 13, 0.47f);
            Add_Data_To_Image_Mapping("Move_Toy_Three", "Toy_Three", 13, 0.47f);
            Add_Data_To_Image_Mapping("Move_Toy_Four", "Toy_Four", 13, 0.47f);
            Add_Data_To_Image_Mapping("Move_Toy_Five", "LaunchPad_2", 13, 0.6f);

            Add_Data_To_Image_Mapping("Fixed_Toy_One", "Toy_One", 13, 0.47f);
            Add_Data_To_Image_Mapping("Fixed_Toy_Two", "Toy_Two", 13, 0.47f);
            Add_Data_To_Image_Mapping("Fixed_Toy_Three", "Toy_Three", 13, 0.47f);
            Add_Data_To_Image_Mapping("Fixed_Toy_Four", "Toy_Four", 13, 0.47f);

            // Bomb blocks show the plain colour image, so only the key and its match number tie
            // them to the bomb family.
            Add_Data_To_Image_Mapping("Move_Block_Bmb1", _blocks_color[0], 13, 0.52f);
            Add_Data_To_Image_Mapping("Move_Block_Bmb2", _blocks_color[1], 13, 0.52f);
            Add_Data_To_Image_Mapping("Move_Block_Bmb3", _blocks_color[2], 13, 0.52f);
            Add_Data_To_Image_Mapping("Move_Block_Bmb4", _blocks_color[3], 13, 0.52f);
            Add_Data_To_Image_Mapping("Move_Block_Bmb5", _blocks_color[4], 13, 0.52f);
            Add_Data_To_Image_Mapping("Move_Block_Bmb6", _blocks_color[5], 13, 0.52f);

            //Obstacles
            Add_Data_To_Image_Mapping("Collect_Color_Blast", "Collect_Color_Blast", 13, 1f);
            // Moving soap is drawn at 0.92f scale, close to full size, unlike most moving items.
            Add_Data_To_Image_Mapping("Move_Soap", "Soap", 13, 0.92f);

            Add_Data_To_Image_Mapping("ButterFly", "ButterFly", 13, 1f);
            Add_Data_To_Image_Mapping("Move_Ginger", "Gingerbread", 13, 1f);
            Add_Data_To_Image_Mapping("Move_Crab", "Crab", 13, 0.84f);
            Add_Data_To_Image_Mapping("Fixed_Crab", "Crab", 13, 0.84f);

            Add_Data_To_Image_Mapping("Move_Beach", "Beach_Ball", 13, 0.55f);
            Add_Data_To_Image_Mapping("Fixed_Beach", "Beach_Ball", 13, 0.55f);
            Add_Data_To_Image_Mapping("Bubble", "Bubble", 13, 0.52f);

            Add_Data_To_Image_Mapping("Fixed_Metal", "metal_brick", 13, 0.95f);
            Add_Data_To_Image_Mapping("Colored_Brick", "Colored_Brick", 13, 1f);
            Add_Data_To_Image_Mapping("Cage", "Cage", 13, 0.42f);

            Add_Data_To_Image_Mapping("Fixed_Ice", "Ice", 13, 0.59f);
            Add_Data_To_Image_Mapping("Fixed_Toaster", "Toaster", 13, 1f);
            Add_Data_To_Image_Mapping("Fixed_Igloo", "Igloo", 13, 0.51f);

            // The brick colour variants put the colour first and "_Brick" after it, unlike the
            // prefix style used by the other colour families.
            Add_Data_To_Image_Mapping("Fixed_Brick_Block1", _blocks_color[0] + "_Brick", 13, 0.95f);
            Add_Data_To_Image_Mapping("Fixed_Brick_Block2", _blocks_color[1] + "_Brick", 13, 0.95f);
            Add_Data_To_Image_Mapping("Fixed_Brick_Block3", _blocks_color[2] + "_Brick", 13, 0.95f);
            Add_Data_To_Image_Mapping("Fixed_Brick_Block4", _blocks_color[3] + "_Brick", 13, 0.95f);
            Add_Data_To_Image_Mapping("Fixed_Brick_Block5", _blocks_color[4] + "_Brick", 13, 0.95f);
            Add_Data_To_Image_Mapping("Fixed_Brick_Block6", _blocks_color[5] + "_Brick", 13, 0.95f);

            Add_Data_To_Image_Mapping("Move_Ufo_One", "ufo_1", 13, 0.8f);
            Add_Data_To_Image_Mapping("Move_Ufo_Two", "ufo_2", 13, 0.8f);

            // The coloured toasters use scale 1f, the same as the plain Fixed_Toaster entry above.
            Add_Data_To_Image_Mapping("Fixed_Toaster1", "Toaster_" + _blocks_color[0], 13, 1f);
            Add_Data_To_Image_Mapping("Fixed_Toaster2", "Toaster_" + _blocks_color[1], 13, 1f);
            Add_Data_To_Image_Mapping("Fixed_Toaster3", "Toaster_" + _blocks_color[2], 13, 1f);
            Add_Data_To_Image_Mapping("Fixed_Toaster4", "Toaster_" + _blocks_color[3], 13, 1f);
            Add_Data_To_Image_Mapping("Fixed_Toaster5", "Toaster_" + _blocks_color[4], 13, 1f);
            Add_Data_To_Image_Mapping("Fixed_Toaster6", "Toaster_" + _blocks_color[5], 13, 1f);

            Add_Data_To_Image_Mapping("Move_Shell1", "Shell_" + _blocks_color[0], 13, 0.65f);
            Add_Data_To_Image_Mapping("Move_Shell2", "Shell_" + _blocks_color[1], 13, 0.65f);
            Add_Data_To_Image_Mapping("Move_Shell3", "Shell_" + _blocks_color[2], 13, 0.65f);
            Add_Data_To_Image_Mapping("Move_Shell4", "Shell_" + _blocks_color[3], 13, 0.65f);
            Add_Data_To_Image_Mapping("Move_Shell5", "Shell_" + _blocks_color[4], 13, 0.65f);
            Add_Data_To_Image_Mapping("Move_Shell6", "Shell_" + _blocks_color[5], 13, 0.65f);
            // Move_Shell without a number maps to a plain Shell image alongside the six coloured
            // shells, all at 0.65f.
            Add_Data_To_Image_Mapping("Move_Shell", "Shell", 13, 0.65f);

            Add_Data_To_Image_Mapping("Fixed_Brick", "Brick", 13, 0.85f);
            // The four brick layer keys each have their own image name and share the 0.85f scale
            // of Fixed_Brick.
            Add_Data_To_Image_Mapping("Fixed_Brick_Layer_One", "Brick_Layer_One", 13, 0.85f);
            Add_Data_To_Image_Mapping("Fixed_Brick_Layer_Two", "Brick_Layer_Two", 13, 0.85f);
            Add_Data_To_Image_Mapping("Fixed_Brick_Layer_Three", "Brick_Layer_Three", 13, 0.85f);
            Add_Data_To_Image_Mapping("Fixed_Brick_Layer_Four", "Brick_Layer_Four", 13, 0.85f);

            Add_Data_To_Image_Mapping("Move_Pig_Bank", "Pig_Bank", 13, 0.55f);
            Add_Data_To_Image_Mapping("Fixed_Pig_Bank", "Pig_Bank", 13, 0.55f);

            Add_Data_To_Image_Mapping("Move_Thief_Pig", "Thief_Pig", 13, 0.55f);
            Add_Data_To_Image_Mapping("Fixed_Thief_Pig", "Thief_Pig", 13, 0.55f);

            Add_Data_To_Image_Mapping("Five_Colored_Rotor", "Five_Colored_Rotor", 13, 1f);
            Add_Data_To_Image_Mapping("Six_Colored_Rotor", "Six_Colored_Rotor", 13, 1f);
            Add_Data_To_Image_Mapping("Four_Colored_Rotor", "Four_Colored_Rotor", 13, 1f);

            Add_Data_To_Image_Mapping("Hat", "Hat", 13, 1f);
            Add_Data_To_Image_Mapping("Jar", "Jar", 13, 1f);
            Add_Data_To_Image_Mapping("Tube", "Tube", 13, 1f);
            Add_Data_To_Image_Mapping("Crystal", "Crystal", 13, 1f);
            // Fixed_Rotor_Bubble reuses the Bubble image at 1f, while the Bubble key above uses
            // 0.52f.
            Add_Data_To_Image_Mapping("Fixed_Rotor_Bubble", "Bubble", 13, 1f);

            Add_Data_To_Image_Mapping("Move_Easter_Egg", "Easter_Egg", 13, 0.6f);
            Add_Data_To_Image_Mapping("Fixed_Easter_Egg", "Easter_Egg", 13, 0.6f);
            Add_Data_To_Image_Mapping("Move_Chocolate_Egg", "Chocolate_Egg", 13, 0.6f);

            // Fixed_Pumpkin_One uses the same image as Move_Pumpkin_One at 0.53f instead of 0.57f.
            Add_Data_To_Image_Mapping("Fixed_Pumpkin_One", "Pumpkin_1", 13, 0.53f);

            Add_Data_To_Image_Mapping("Move_Pumpkin_One", "Pumpkin_1", 13, 0.57f);
            Add_Data_To_Image_Mapping("Move_Pumpkin_Two", "Pumpkin_2", 13, 0.57f);
            Add_Data_To_Image_Mapping("Move_Pumpkin_Three", "Pumpkin_3", 13, 0.57f);
            Add_Data_To_Image_Mapping("Bowling_Pin", "brownie_plate_goal", 13, 0.5f);
            Add_Data_To_Image_Mapping("Toast", "Toast", 13, 1f);

            Add_Data_To_Image_Mapping("Move_Cat_Close", "Cat_Close_Box", 13, 0.5f);
            Add_Data_To_Image_Mapping("Move_Cat_Open", "Cat_Open_Box", 13, 0.5f);
            Add_Data_To_Image_Mapping("Move_Cat", "Cat", 13, 0.5f);

            Add_Data_To_Image_Mapping("Fixed_Canon_One", "Cannon_1", 13, 1f);
            Add_Data_To_Image_Mapping("Fixed_Canon_Two", "Cannon_2", 13, 1f);
            Add_Data_To_Image_Mapping("Fixed_Canon_Three", "Cannon_3", 13, 1f);

            // The coin stages are the only entries that use texture index 5 rather than 13, all at
            // 0.32f.
            Add_Data_To_Image_Mapping("Fixed_Coin_One", "full_ice", 5, 0.32f);
            Add_Data_To_Image_Mapping("Fixed_Coin_Two", "half_ice_with_coin", 5, 0.32f);
            Add_Data_To_Image_Mapping("Fixed_Coin_Three", "little_ice_with_coin", 5, 0.32f);
            Add_Data_To_Image_Mapping("Fixed_Coin_Four", "fly_coin_1", 5, 0.32f);

            Add_Data_To_Image_Mapping("Move_Gum", "Chewing_Gum_Wrapper", 13, 0.3f);
            Add_Data_To_Image_Mapping("Fixed_Gum", "Chewing_Gum", 13, 0.35f);

            // The three ring stages and the Ring target all use texture index 13 at full scale.
            Add_Data_To_Image_Mapping("Fixed_Ring_One", "full_buried", 13, 1f);
            Add_Data_To_Image_Mapping("Fixed_Ring_Two", "half_buried_with_ring", 13, 1f);
            Add_Data_To_Image_Mapping("Fixed_Ring_Three", "little_buried_with_ring", 13, 1f);
            Add_Data_To_Image_Mapping("Ring", "target_ring", 13, 1f);

            Add_Data_To_Image_Mapping("Move_Duck_Yes", "Duck_Yes", 13, 1f);
            Add_Data_To_Image_Mapping("Move_Duck_No", "Duck_No", 13, 1f);
            Add_Data_To_Image_Mapping("Move_Duck", "Duck", 13, 1f);

            Add_Data_To_Image_Mapping("Box_Teddy", "Box_Teddy", 13, 1f);
            // The Teddy keys map to image names that differ from their keys, so a lookup must go
            // through this table rather than build names from the key.
            Add_Data_To_Image_Mapping("Move_Teddy", "jellyfish_pink", 13, 0.4f);
            Add_Data_To_Image_Mapping("Move_Teddy_Box", "jar_pink", 13, 0.53f);

            // Plain, bomb and crystal blocks with the same suffix get the same number, 1 to 6, so
            // code comparing these numbers treats them as the same colour.
            _matching_mapping.Add("Move_Block1", 1);
            _matching_mapping.Add("Move_Block2", 2);
            _matching_mapping.Add("Move_Block3", 3);
            _matching_mapping.Add("Move_Block4", 4);
            _matching_mapping.Add("Move_Block5", 5);
            _matching_mapping.Add("Move_Block6", 6);

            _matching_mapping.Add("Move_Block_Bmb1", 1);
            _matching_mapping.Add("Move_Block_Bmb2", 2);
            _matching_mapping.Add("Move_Block_Bmb3", 3);
            _matching_mapping.Add("Move_Block_Bmb4", 4);
            _matching_mapping.Add("Move_Block_Bmb5", 5);
            _matching_mapping.Add("Move_Block_Bmb6", 6);

            _matching_mapping.Add("Move_Block_Crystal1", 1);
            _matching_mapping.Add("Move_Block_Crystal2", 2);
            _matching_mapping.Add("Move_Block_Crystal3", 3);
            _matching_mapping.Add("Move_Block_Crystal4", 4);
            _matching_mapping.Add("Move_Block_Crystal5", 5);
            _matching_mapping.Add("Move_Block_Crystal6", 6);

            //Cat
            _matching_mapping.Add("Move_Cat_Close", 48);
            // The two cat box states get 48 and 58. These are distinct from each other and from
            // the colour numbers 1 to 6.
            _matching_mapping.Add("Move_Cat_Open", 58);
        }

        /// <summary>
        /// Ends a lost level. It plays the failure sound, sets this screen's flags and the
        /// summary's isLevelComplete, and only then makes GameSummary current, so the values are in
        /// place before the switch.
        /// </summary>
        internal void FailedGame()
        {
            AudioManager.PlaySound("failed");

            isGameSummaryPage = true;
            // Turns off this screen's touch flag, so gameplay input stays off while the summary is
            // shown.
            canDetectTouch = false;
            GameSummary.isLevelComplete = false;
            screenManager.setCurrentScreen(GameSummary.Instance, true, false);
        }

        /// <summary>
        /// Stores one entry in the image table under matrix_index. It fills the shared _image_data
        /// field first and then adds it, so every call overwrites that field. A key that is already
        /// in the table cannot be added again.
        /// </summary>
        void Add_Data_To_Image_Mapping(string matrix_index, string image_name, int _texture, float _scale)
        {
            _image_data.image_name = image_name;
            _image_data.texture_index = _texture;
            _image_data.scale = _scale;
            _image_mapping_data.Add(matrix_index, _image_data);
        }
    }
}
