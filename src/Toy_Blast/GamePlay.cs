/*
 * Holds the state of one board-game screen and the routines that load its art, sounds and Spine
 * skeletons, apply a finished tool effect, complete an ice placement and react to a rewarded
 * video. The class is a lazily created singleton reached through Instance. Much of its state
 * (moves, level number, board geometry, several flags) is static, so code outside the instance
 * reads and writes it without a reference. LoadAssetOnThread fills the texture arrays and Spine
 * data while advancing SplashScreen.progressvalue, and ends by setting it to 100. The other
 * methods are callbacks that change counters, board cells and flags, then return control through
 * screenManager.swapScreen or Rearrange_finish.
 */
using System.Collections;
using System.Collections.Generic;
using Android.Content.PM;
using Android.Telephony;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Microsoft.Xna.Framework;

using Shared;
using Toy_Blast.Code_Files;
using Microsoft.Xna.Framework.Graphics;
using MonoGameLightningDemoLib;
using Android.Media;
using Android.Gms.Ads;
using Java.Lang;
using Microsoft.Xna.Framework.Content;
using MonoGame.Extended.BitmapFonts;
using MonoGame.Extended;
using Toy_Blast.Code_Files.Fixed_Items;
using Xamarin.Android;
using Spine;
using Microsoft.Xna.Framework.Input.Touch;
using Penguin_Rescue;
using Pet_Blast_Rescue.Script.Code_Files;

namespace Toy_Blast
{
    sealed partial class GamePlay : GameScreen
    {
        int comboSound;
       /// <summary>
       /// String-keyed counters: lookups must use exactly the same key text, because the default
       /// string comparer of Dictionary is ordinal and case-sensitive.
       /// </summary>
       public Dictionary<string, int> _remaining_new_resource_count = new Dictionary<string, int>();
        public Dictionary<string, int> _max_element_in_board = new Dictionary<string, int>();
         /// <summary>
         /// Maps a column index to a list of element names; a column with no entry has no key at
         /// all, so reads need ContainsKey or TryGetValue rather than the indexer.
         /// </summary>
         public Dictionary<int, List<string>> specific_column_element = new Dictionary<int, List<string>>();
        public List<Target> _list_of_target = new List<Target>();
        public List<Collect> _listOfCollect = new List<Collect>();
        public List<Point> _listOfIce = new List<Point>();
        public List<Rotor> _listOfRotor = new List<Rotor>();
        public List<StackerRing> _listOfStack = new List<StackerRing>();
        public List<Statue> _listOfStatue = new List<Statue>();
        public List<SwapObjects> _listofSwapObjects = new List<SwapObjects>();
        public List<Bowling_Board> _listOfBowling = new List<Bowling_Board>();
        public List<SpecialGemCreation> _listOfSpecialCreate = new List<SpecialGemCreation>();
        /// <summary>
        /// The sound effects are built as field initializers, so they exist as soon as the
        /// singleton is created, before LoadAssetOnThread has run; all six pass the same second
        /// argument, 3.
        /// </summary>
        private Shared.AudioEffect match = new AudioEffect("match", 3);
        public Shared.AudioEffect colored_brick = new AudioEffect("colored_brick", 3);
        public Shared.AudioEffect small_bomb = new AudioEffect("TNT", 3);
        AudioEffect pet = new AudioEffect("pet",3);
        public Shared.AudioEffect ice = new AudioEffect("ice", 3);
        public Shared.AudioEffect brick = new AudioEffect("bricks", 3);
                                                            

        Stack<int> stack = new Stack<int>();
        public List<string> _random_indexes = new List<string>();
       
        public List<int> _initial_indexes = new List<int>();
        /// <summary>
        /// The [10, 9] grids below share one shape, and one cell must be addressed with the same
        /// index pair in each; IceCreationComplete, for example, uses a Point's X as the first
        /// index and Y as the second.
        /// </summary>
        public string[,] _crystal_animation = new string[10, 9];
        public bool[,] _Bubble_matrix = new bool[10, 9];
        public bool[,] _ufo_matrix = new bool[10, 9];
        public bool[,] _is_toy_matrix = new bool[10, 9];
       public List<Xml_Animation> _xml_animations = new List<Xml_Animation>();
       public List<Xml_Animation> _xml_animations_to_complete = new List<Xml_Animation>();
       public List<MatrixUpdateObjects> _listOfMatrixUpdation = new List<MatrixUpdateObjects>();
       /// <summary>
       /// 152 slots, filled by LoadAssetOnThread with a file number that differs from the slot
       /// index (slot 0 holds particle_4, slot 24 holds particle_30, and so on), so look up the
       /// mapping there before reusing a slot.
       /// </summary>
       public Texture2D[] _particle = new Texture2D[152];
       public int[,] _bombMovesMatrix = new int[10, 9];
       public List<FixedGrid> _list_of_fixed_items = new List<FixedGrid>();
       public List<NewBlock> _list_of_new_created_blocks = new List<NewBlock>();
        public List<SpineAnimation> _listOfSpineAnimations = new List<SpineAnimation>();

        public List<int> specific_column_for_toys = new List<int>();
        public List<Teddy_Animation> teddy_animations = new List<Teddy_Animation>();
        public static bool isGameSummaryPage;

        /// <summary>
        /// Static, so every part of the program sees one value; RewardUserMoves adds to moves
        /// directly and the change is visible everywhere at once.
        /// </summary>
        public static int levelNumber;
        public static int moves;
        public static int targetScore;
        public static int starCount;

        /// <summary>
        /// Loaded from gamePage\0 to gamePage\37, where each slot index equals the file number.
        /// </summary>
        public Texture2D[] SpriteArray = new Texture2D[38];

        TweenAccesors.TweenTexture2D _crystal_star;

        TweenAccesors.TweenTexture2D _achievement_text;
        public static int levelStar;
        public static int levelScore;

        public static int upperGap;
        public static int leftGap;
        public static int imageWidth;
        public static int imageHeight;
        public static int rows;
        public static int cols;


        int virtualMoves;


        Particle_Animation _animation;
        Xml_Animation _light;
        SpineAnimation _bonus_time;
        public List<Tick> _list_of_tick = new List<Tick>();

        Xml_Animation _ice_create;
        TweenAccesors.TweenTexture2D _no_more_match;

        string[,] _matrix_previous_state = new string[10, 9];
        /// <summary>
        /// Cell used by Action_After_Effect, which deletes the block at this position; these must
        /// hold the intended cell before that callback runs.
        /// </summary>
        int previousRow, previousCol;

        bool isRearrangementDone;

        public bool canDetectTouch;

        float rotation;
        int delay;
        int index;
        public static bool canShoot;
        bool canGrow;

        public static float stepSize;

        bool isGoalScreen;
        public static bool goalScreenCanMove;
        public static bool canFinalTry;

        bool canTypeChange;
        bool showMovesBonusText;

        public bool canGoFurther;
        bool noMoreMatch;
        bool noMoreMatchText;
        int shuffle_tries;

        public static bool is_user_rewarded;

        /// <summary>
        /// Backing field for Instance; it stays null until the property is first read.
        /// </summary>
        private static GamePlay gamePage;


        public List<string> _pet_generate_indexes = new List<string>();


        public static float timerOffset;
        Xml_Animation _butter_fly;
        Xml_Animation _ice_shine;
        /// <summary>
        /// Loaded from Assets\0 to Assets\36; slots 12 and 13 are afterwards replaced with textures
        /// taken from LevelPage.
        /// </summary>
        public Texture2D[] _assets = new Texture2D[37];

        /// <summary>
        /// Twelve corner textures, loaded from corner\0 to corner\11 with one progress step each.
        /// </summary>
        Texture2D[] textCorner = new Texture2D[12];
        Texture2D[] textShadows = new Texture2D[2];
        
        Mapping_Image _image_data;
        public Dictionary<string, Mapping_Image> _image_mapping_data = new Dictionary<string, Mapping_Image>();

        List<Xml_Animation> _star_anim = new List<Xml_Animation>();

        int helpTextNumber;

        Dictionary<string, int> _matching_mapping = new Dictionary<string, int>();

        public float bar_length;

        int extraYGap;
        GameTime _gametime;
        string _currentColor;
        public int retry_count;
       /// <summary>
       /// The values are not in sorted order, so any search for a level in this array has to be
       /// linear; a binary search would give wrong answers.
       /// </summary>
       public int[] valid_levels = new[]{ 16, 1, 2, 3, 4, 5, 17, 18, 22, 59, 9, 10, 11, 12, 15, 19, 41, 81, 131, 250, 61, 62, 63, 66, 67, 68, 85, 88, 113, 119, 6, 7, 8, 13, 14, 20, 21, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34, 35, 36, 37, 38, 39, 40, 42, 43, 44, 45, 51, 91, 92, 93, 94, 95, 96, 98, 99, 102, 105, 53, 57, 64, 69, 70, 72, 73, 75, 112, 114, 341, 343, 344, 281, 283, 346, 354, 284, 289, 374, 337, 365, 372, 115, 126, 128, 130, 143, 146, 159, 453, 454, 156, 455, 219, 178, 216, 187, 192, 523, 196, 198, 470, 204, 217, 477, 207, 208, 215, 499, 563, 564, 220, 566, 572, 585, 164, 589, 592, 227, 253, 229, 282, 349, 353, 402, 242, 403, 404, 302, 381, 382, 383, 390, 414, 395, 399, 400, 405, 409, 413, 416, 426, 442, 444, 447, 450, 451, 516, 202, 221, 222, 223, 224, 225, 226, 237, 238, 245, 246, 251, 269, 270, 290, 306, 324, 338, 378, 401, 410, 599, 600, 601, 602, 603, 201, 205, 235, 241, 260, 611, 320, 321, 620, 323, 328, 356, 366, 621, 624, 151, 152, 153, 154, 155, 200, 203, 157, 158, 162, 174, 176, 163, 172, 199, 209, 210, 213, 230, 239, 166, 167, 240, 169, 255, 170, 173, 273, 177, 180, 256, 190, 194, 257, 211, 271, 212, 286, 258, 304, 136, 137, 138, 334, 139, 140, 340, 142, 232, 145, 233, 149, 150, 259, 277, 160, 287, 298, 165, 171, 76, 77, 78, 79, 80, 82, 83, 84, 86, 97, 104, 118, 168, 188, 195, 206, 231, 243, 244, 254, 106, 107, 108, 109, 110, 111, 279, 117, 120, 121, 122, 123, 124, 125, 127, 129, 134, 135, 141, 147, 148, 179, 193, 218, 228, 234, 248, 249, 274, 285, 288, 296, 297, 299, 300, 303, 305, 307, 308, 309, 310, 311, 313, 314, 317, 318, 319, 322, 325, 326, 327, 329, 330, 331, 332, 335, 336, 339, 342, 345, 347, 350, 351, 355, 357, 358, 359, 361, 362, 363, 364, 367, 368, 370, 371, 373, 375, 379, 380, 384, 385, 386, 387, 388, 389, 393, 394, 396, 397, 406, 407, 408, 411, 417, 425, 429, 431, 432, 435, 437, 438, 439, 440, 448, 452, 458, 459, 466, 467, 468, 469, 474, 475, 479, 480, 481, 484, 485, 487, 488, 489, 490, 491, 492, 493, 494, 496, 497, 498, 500, 502, 503, 504, 507, 508, 510, 511, 512, 513, 514, 515, 519, 520, 522, 524, 525, 526, 527, 528, 529, 530, 531, 532, 533, 534, 535, 536, 537, 540, 541, 542, 544, 545, 546, 547, 550, 551, 552, 553, 554, 555, 556, 557, 559, 560, 561, 565, 567, 568, 569, 570, 571, 574, 575, 577, 579, 580, 581, 583, 587, 588, 590, 591, 593, 594, 596, 597, 598, 604, 605, 606, 607, 608, 610, 613, 614, 616, 617, 618, 619, 622, 623, 625, 627, 629, 630, 631, 633, 634, 635, 636, 637, 638, 640, 641, 642, 643, 644, 645, 647, 648, 649, 650, 651, 652, 653, 655, 656, 657, 658, 659, 660, 662, 664, 665, 666, 667, 668, 670, 671, 672, 673, 674, 675, 676, 677, 678, 679, 681, 683, 684, 685, 686, 687, 689, 690, 691, 692, 693, 694, 697, 698, 699, 700, 701, 703, 704, 705, 706, 707, 708, 709, 710, 711, 712, 713, 714, 715, 717, 718, 720, 721, 722, 723, 724, 726, 727, 728, 731, 733, 734, 736, 737, 738, 739, 741, 742, 743, 744, 745, 746, 748, 749, 750, 751, 752, 753, 755, 756, 757, 758, 759, 760, 762, 763, 764, 766, 767, 771, 772, 773, 774, 775, 776, 778, 779, 780, 781, 782, 783, 784, 785, 786, 787, 788, 789, 790, 791, 792, 793, 794, 795, 796, 798, 800, 802, 804, 806, 807, 808, 812, 813, 814, 815, 816, 818, 819, 820, 822, 823, 824, 825, 826, 827, 828, 829, 830, 831, 832, 833, 834, 835, 837, 838, 839, 840, 842, 844, 845, 846, 847, 848, 849, 850, 852, 853, 854, 856, 858, 859, 860, 861, 864, 865, 866, 867, 868, 869, 871, 873, 874, 875, 876, 878, 879, 880, 881, 882, 884, 885, 886, 887, 888, 890, 892, 893, 894, 897, 898, 899, 900, 902, 903, 904, 905, 906, 907, 908, 909, 910, 911, 912, 913, 914, 915, 917, 918, 920, 921, 922, 923, 926, 927, 928, 929 };
        int sourceRectColumn;
        bool _DrawHelp;
        int xHelp, yHelp;
        public bool isDrawHelp;
        int max_help_number;

        public int noOfTreasureAvailable;
        bool movesBonus;
        public int pet_rescued_count;
        /// <summary>
        /// Numeric codes spaced in steps of 100, with BackStoneGem5BothChain outside that pattern;
        /// as public constants their values are compiled into every place that uses them, so
        /// changing one needs a rebuild of all those users.
        /// </summary>
        public const int SimpleGem = 100;
        public const int BombGem = 200;
        public const int HorizontalGem = 300;
        public const int VerticalGem = 400;
        public const int ColorGemIndex = 500;
        public const int BackStoneGem5BothChain = 65;
        bool isUpdateTween;
        TweenAccesors.TweenObject _tweenObjectMovement;
        public TweenAccesors.TweenObject _tweenObject;
       
        bool canMove;
        int delayForGoal;
        string assetsFolder = "";

        public List<Block> _listOfMatchedBlock = new List<Block>();

        public List<Microsoft.Xna.Framework.Point> bonusGemsList = new List<Point>();
        public List<Pet_Blast_Rescue.Script.Code_Files.Rocket> line_Bullets = new List<Pet_Blast_Rescue.Script.Code_Files.Rocket>();
        public List<SuperNova_Particle_Effect> _supernova_particle_effects = new List<SuperNova_Particle_Effect>();

       public List<ShowPoints> listOfMovingScore = new List<ShowPoints>();
       public List<ProjectileMotion> listOfProjectileStone = new List<ProjectileMotion>();
        
        /// <summary>
        /// starImage, _star_xy and _intersect_xy each have three entries, one per star slot, and
        /// are indexed the same way.
        /// </summary>
        int[] starImage=new int[3];
        public Texture2D[] _BreakLightning = new Texture2D[10];
        internal static bool is_cross_rocket;


        internal static bool is_rocket_tool;
         bool isBannerShow;
        int bannerDelay;


        public int currentTreasureIndex;
        public int secondTreasureIndex;
        public int calculateLevel;
        bool isTimerStart;

        Texture2D gameBackground;
        Rectangle gameBackgroundSource;

        /// <summary>
        /// LoadAssetOnThread fills indices 1 to 7; indices 5 and 6 both receive the same "blank"
        /// texture.
        /// </summary>
        public Texture2D[] _animation_assets = new Texture2D[8];

        public List<Merge_Power_Action> _list_Of_Merge_Power = new List<Merge_Power_Action>();

        public int worldNumber;

        public static float delayCollect;

        int alpha_crystal;
        public bool isCrystalChange;

        public bool isCreateIce;
        string index_to_update;
        public GamePets panda_game;

        public float scale_for_orientation;

        bool continue_screen;

        int help_block_value;
        public int max_counter_for_toys;
        Vector2 eyePosition;
        Vector2 eyeScale;

        float help_box_scale;

        GamePets _hand_spine;
        string help_block_value_string;

        public Penguin_Rescue.SpineAnimation _video_ad;
        public Penguin_Rescue.SpineAnimation _video_ad_back;

        int power_selected;
        bool available_match;
        string selected_corner;
        /// <summary>
        /// One flag per tool, parallel to _power_titles and _power_description, five entries each;
        /// index 0 is "Hammer", the same slot whose stock Action_After_Effect reduces in
        /// MainPage._power_count[0].
        /// </summary>
        public bool[] is_power_active = new bool[5];

        public static bool is_generate_toys;
        public int counter_for_generate_toys;
        public string[] _power_titles = { "Hammer", "Row Cleaner", "Column Cleaner", "Magic Wand", "Syringe" };
        /// <summary>
        /// The '#' characters are part of the stored text and are kept exactly as written; the
        /// order must match _power_titles entry for entry.
        /// </summary>
        string[] _power_description = { "Tap any item to remove it!", "Tap any item to remove all#items in that row!", "Tap any item to remove all#items in that column!",
                                          "Tap any cube to remove all#the same colored cubes!", "Tap any cube to change#it's color!"};

        int color_cube_row, color_cube_col;
        bool is_cube_color_change;
        OnComplete _no_match_callback;
        bool isReinitializeMethod;

        public List<int> _treasuresToCollect = new List<int>();
        public List<int> _remain_treasuresToCollect = new List<int>();
        
        bool create_special = false;
        public static int rotor_leaf;
        public static int stack_ring_count;
        int bullet_number;

        int sides;

        float light_rotate;
        float bar_start_x;
        internal float bar_total_width;
        BitmapFont _description_font;
        public bool is_all_blast;

        /// <summary>
        /// _blocks_color, _timer_bomb_moves_color, _timer_bomb_moves_color_actual and
        /// _spine_Color_Index list six colours in the same order (blue, green, yellow, red, purple,
        /// orange), so one index selects matching entries in all four.
        /// </summary>
        public string[] _blocks_color = { "Blue1", "Green1", "Yellow1", "Red1", "Purple1", "Orange1" };

        public string[] _timer_bomb_moves_color = { "blue", "green", "yellow", "red", "purple", "orange" };
        public Color[] _timer_bomb_moves_color_actual = { Color.DeepSkyBlue, Color.Green, Color.Yellow, Color.Red, Color.Purple, Color.Orange };

        /// <summary>
        /// Six source rectangles in one sheet; entries 0 and 4 are identical, and so are 1 and 5,
        /// so a six-way index such as girlNumber repeats two frames.
        /// </summary>
        Microsoft.Xna.Framework.Rectangle[] _girl = new Rectangle[] { new Rectangle(483, 485, 205, 257), new Rectangle(483, 226, 205, 257), new Rectangle(690, 485, 205, 257),
        new Rectangle(690, 226, 205, 257),new Rectangle(690, 485, 205, 257),new Rectangle(483, 226, 205, 257)};
        int girlNumber;

        public int[] _spine_Color_Index = new int[] { (int)sprite.Blue_L, (int)sprite.Green_L, (int)sprite.Yellow_L, (int)sprite.Red_L, (int)sprite.Purple_L, (int)sprite.Orange_L };
        public int special_Collect_type;

        public Dictionary<string, Vector3> toy_string_to_list_index = new Dictionary<string, Vector3>();
      
        public int _bombMovesCount;

        bool show_you_win_text;

        public int _generated_ball;

        bool update_matrix;
        Point[] _star_xy = new Point[3];
        int[] _intersect_xy = new int[3];

       /// <summary>
       /// Skeleton data keyed by the same names as in _spine_files.
       /// </summary>
       public Dictionary<string, Spine.SkeletonData> _skeletonData = new Dictionary<string, Spine.SkeletonData>();

       /// <summary>
       /// Each name is passed to LoadSpine in LoadAssetOnThread; "chocolatetime" and "board_girl"
       /// are then used to build _bonus_time and panda_game right after that loop.
       /// </summary>
       string[] _spine_files = {"ui_tuto_hand", "bao_lan", "sky_gift_effect", "board_girl", "tnt", "missile_up", "missile_down", "missile_left", "missile_right", "biscuits_effect",
                                   "double_rubik_effect" , "tnt_big_effect" , "tnt_small_effect" , "star_effect", "special_general", "chocolatetime"};

        Vector2 girlPosition;
        Vector2 moves_bonus_position;

        List<Bubble_Shoot> items_to_shoot = new List<Bubble_Shoot>();
        List<int> block_indexes = new List<int>();
        public List<int> _crystal_indexes = new List<int>();

        #region Moves List

        public bool[,] _is_adjacent_touch = new bool[10, 9];

        /// <summary>
        /// Twice the first dimension of the [10, 9] grids (20 by 9), so a grid's cells plus as many
        /// again fit in one working matrix.
        /// </summary>
        string[,] temp_calculation_matrix = new string[20, 9];
        int[,] temp_move_index_matrix = new int[20, 9];
        #endregion
       

        Rectangle _boardRectangle;

        public string[] _goalString = new string[3];

        public string[,] borderMatrix = new string[10, 9];
        string[,] borderMatrix_above = new string[10, 9];
        public List<Color_Blast> _list_of_color_blast = new List<Color_Blast>();
        public static bool canSetMoveindexMatrix;
        private Color _border_Color = Color.White;
        public bool isIceDeleted;
        public List<JumpingMatrixObjects> _listOfJumping = new List<JumpingMatrixObjects>();
       
        float scale_bomb_effect;
        public SuperNova_Particle_Effect _rope_burn;
        bool is_bomb_explode;
        List<int> color_cube_change = new List<int>();
        private List<NoMoreMatchSwap> _list_of_swap_elements = new List<NoMoreMatchSwap>();
        NoMoreMatchSwap temp_swap;

        bool isBomb_available=false;

        /// <summary>
        /// Private, so the only way to get an instance is Instance; the constructor just sets the
        /// ad placement flags and limits gestures to Tap.
        /// </summary>
        private GamePlay()
        {
            isBottomAdAvailable = false;
            isTopAdAvailable = true;
            myGestureType = GestureType.Tap;
        }

        /// <summary>
        /// Created on first read and then the same object is returned on every later read, so state
        /// set in one screen is still there when another screen uses GamePlay.Instance.
        /// </summary>
        public static GamePlay Instance
        {
            get
            {
                if (gamePage == null)
                    gamePage = new GamePlay();
                return gamePage;
            }
        }

        internal void LoadAssetOnThread()
        {


            // Slot 0 takes file 4, and the loop below fills slots 1 and 2 with files 2 and 3; the
            // slot-to-file mapping is fixed here and nowhere else.
            _particle[0] = LoadAsset<Texture2D>(@"Particles\particle_" + 4);


            // With i = 2 and 3, slot i - 1 gets file i: slot 1 holds particle_2 and slot 2 holds
            // particle_3.
            for (int i = 2; i <= 3; i++)
                _particle[i - 1] = LoadAsset<Texture2D>(@"Particles\particle_" + i);



            // Each increment moves the splash progress value on by one; the exact count does not
            // matter much, because the method sets it to 100 at the end.
            SplashScreen.progressvalue++;
           
            _particle[3] = LoadAsset<Texture2D>(@"Particles\particle_" + 1);
            _particle[4] = LoadAsset<Texture2D>(@"Particles\particle_" + 17);
            _particle[5] = LoadAsset<Texture2D>(@"Particles\particle_" + 0);
            _particle[6] = LoadAsset<Texture2D>(@"Particles\particle_" + 18);
            SplashScreen.progressvalue++;
            _particle[7] = LoadAsset<Texture2D>(@"Particles\particle_" + 19);
            _particle[8] = LoadAsset<Texture2D>(@"Particles\particle_" + 20);
            _particle[9] = LoadAsset<Texture2D>(@"Particles\particle_" + 21);
            _particle[10] = LoadAsset<Texture2D>(@"Particles\particle_" + 22);

            _particle[11] = LoadAsset<Texture2D>(@"Particles\particle_" + 11);
            _particle[12] = LoadAsset<Texture2D>(@"Particles\particle_" + 12);
            _particle[13] = LoadAsset<Texture2D>(@"Particles\particle_" + 13);

            SplashScreen.progressvalue++;

            
            _particle[14] = LoadAsset<Texture2D>(@"Particles\particle_" + 14);
            _particle[15] = LoadAsset<Texture2D>(@"Particles\particle_" + 15);
            _particle[16] = LoadAsset<Texture2D>(@"Particles\particle_" + 16);
            _particle[17] = LoadAsset<Texture2D>(@"Particles\particle_" + 23);
            _particle[18] = LoadAsset<Texture2D>(@"Particles\particle_" + 24);
            _particle[19] = LoadAsset<Texture2D>(@"Particles\particle_" + 25);
            _particle[20] = LoadAsset<Texture2D>(@"Particles\particle_" + 26);
            _particle[21] = LoadAsset<Texture2D>(@"Particles\particle_" + 27);
            _particle[22] = LoadAsset<Texture2D>(@"Particles\particle_" + 28);
            _particle[23] = LoadAsset<Texture2D>(@"Particles\particle_" + 29);
            // Covers slots 24 to 151 with files i + 6, so slot 24 is particle_30 and slot 151 is
            // particle_157; progress advances at i = 25, 30, up to 150, which is 26 steps.
            for (int i = 24; i < _particle.Length; i++)
            {
                _particle[i] = LoadAsset<Texture2D>(@"Particles\particle_" + (i + 6));
                if (i % 5 == 0)
                    SplashScreen.progressvalue++;

            }
            #region goal Sprites
            SplashScreen.progressvalue++;

            // 37 loads with a progress step at i = 0, 5, up to 35, which is 8 steps.
            for (int i = 0; i < _assets.Length; i++)
            {
                _assets[i] = LoadAsset<Texture2D>(@"Assets\" + i);
                if (i % 5 == 0)
                    SplashScreen.progressvalue++;
            }
            SplashScreen.progressvalue++;
            // Overwrites the textures just loaded into slots 12 and 13 with LevelPage's own
            // textures, so LevelPage.Instance._textures must already hold entries 12 and 13 when
            // this runs.
            _assets[12] = LevelPage.Instance._textures[12];
            SplashScreen.progressvalue++;
            _assets[13] = LevelPage.Instance._textures[13];
            SplashScreen.progressvalue++;
            #endregion

            #region gamePage

            // 38 loads with a progress step on each even i, 19 steps in all.
            for (var i = 0; i < SpriteArray.Length; i++)
            {

                SpriteArray[i] = LoadAsset<Texture2D>(@"gamePage\" + i);
                if (i % 2 == 0)
                    SplashScreen.progressvalue++;

            }

            SplashScreen.progressvalue++;
            // Stores textures in the GameSummary singleton's fields, so that screen depends on
            // this method having run.
            GameSummary.Instance.gameSummaryImage = LoadAsset<Texture2D>("Frame");
            SplashScreen.progressvalue++;
            GameSummary.Instance.effect = LoadAsset<Texture2D>("XML_Files\\" + "effect_2");
            SplashScreen.progressvalue++;
            // Indices 1 and 2 come from XML_Files, while 5 and 6 use the "blank" texture.
            _animation_assets[1] = LoadAsset<Texture2D>("XML_Files\\" + "CrossBombEffect"); 
            SplashScreen.progressvalue++;
            _animation_assets[6] = LoadAsset<Texture2D>("blank");    
            SplashScreen.progressvalue++;
            _animation_assets[2] = LoadAsset<Texture2D>("XML_Files\\" + "bubble_animation");
            SplashScreen.progressvalue++;
            _animation_assets[5] = LoadAsset<Texture2D>("blank");   
            SplashScreen.progressvalue++;
            // Unlike the other loads, these read image files through the Android activity's asset
            // manager via LoadImage instead of going through LoadAsset.
            _animation_assets[3] = LoadImage("anim.png", Shared.Activity1._instance.Assets);
            SplashScreen.progressvalue++;
            _animation_assets[7] = LoadImage("light.png", Shared.Activity1._instance.Assets);
            _animation_assets[4] = LoadImage("anim2.png", Shared.Activity1._instance.Assets);

            SplashScreen.progressvalue++;
            for (var i = 0; i < textCorner.Length; i++)
            {
                textCorner[i] = LoadAsset<Texture2D>(@"corner\" + i);
                SplashScreen.progressvalue++;
            }
            textShadows[0] = LoadAsset<Texture2D>("shadow0");
            textShadows[1] = LoadAsset<Texture2D>("shadow1");
            #endregion


           
            // Loads the lightning library's art from the screen manager's shared content manager.
            MonoGameLightningDemoLib.Art.Load(screenManager.screenManagerContent);


            SplashScreen.progressvalue++;
            SplashScreen.progressvalue++;
            SplashScreen.progressvalue++;

           
            // One progress step per skeleton, so the progress count grows with the length of
            // _spine_files.
            for (int i = 0; i < _spine_files.Length; i++)
            {
                LoadSpine(_spine_files[i]);
                SplashScreen.progressvalue++;
            }            
            SplashScreen.progressvalue++;
            // Both _bonus_time ("chocolatetime") and panda_game ("board_girl") use names that
            // appear in _spine_files, and they are built after the LoadSpine loop.
            _bonus_time = new SpineAnimation("chocolatetime", false);
            SplashScreen.progressvalue++;


            panda_game = new GamePets("board_girl");
            SplashScreen.progressvalue++;
            SplashScreen.progressvalue++;
            SplashScreen.progressvalue++;
            SplashScreen.progressvalue++;
            // Forced to 100 whatever the running count has reached, so the splash screen always
            // sees completion at this point.
            SplashScreen.progressvalue= 100;
        }
       
        /// <summary>
        /// Only effect 0 has any action: it removes the block at previousRow, previousCol and uses
        /// up one unit of tool stock 0; any other value does nothing.
        /// </summary>
        internal void Action_After_Effect(int effect)
        {
            if (effect == 0)
            {
                // A temporary Block is added so that DeleteBlockFromList can be called on it with
                // the stored coordinates; the list is then cleared, which leaves
                // _listOfMatchedBlock empty for its next use.
                _listOfMatchedBlock.Add(new Block(previousRow, previousCol, ""));
                _listOfMatchedBlock[0].DeleteBlockFromList(previousRow, previousCol, false);
                _listOfMatchedBlock.Clear();

                // Set after the deletion, as a static flag shared through the type.
                canSetMoveindexMatrix = true;
                // The stock is reduced and saved only while it is above zero, so a count of 0
                // stays 0 rather than going negative; for example 3 becomes 2 and is written with
                // the current TotalCoins.
                if (MainPage._power_count[0] > 0)
                {
                    MainPage._power_count[0]--;
                    MainPage.UpdateDatabaseInfo(0, MainPage._power_count[0], 2, MainPage.TotalCoins);
                }
            }
        }

        #region IceCreation Complete
        /// <summary>
        /// Completes the most recent ice placement: it writes the saved cell value back into the
        /// board, syncs any Fixed_Ice goal with the number of ice cells, and finishes the
        /// rearrangement only when nothing else is pending.
        /// </summary>
        internal void IceCreationComplete()
        {
            isCreateIce = false;
            // Uses the last entry of _listOfIce, so the newly placed ice must already have been
            // added to that list; with an empty list the index would be -1.
            int recent_index = _listOfIce.Count - 1;
            // X is the first index and Y the second in _matrix; index_to_update holds the value
            // that goes back into that cell.
            _matrix[_listOfIce[recent_index].X, _listOfIce[recent_index].Y] = index_to_update;


            int ice_index = -1;
            // ice_index is valid only when ResourcesToCollect returns true, so the target entries
            // are touched only in that case.
            if (ResourcesToCollect("Fixed_Ice", out ice_index))
            {
                // Both counts become the current ice total; with three ice cells, both the display
                // count and the target count become 3.
                _list_of_target[ice_index].Level_display_count = _listOfIce.Count;
                _list_of_target[ice_index].Target_count = _listOfIce.Count;
            }

            // Rearrange_finish runs only when no crystal change, no matrix updates and no swap
            // objects are in progress; if any of these is still active, this call does not finish.
            if (!isCrystalChange && _listOfMatrixUpdation.Count == 0 && _listofSwapObjects.Count == 0)
            {
                Rearrange_finish();
            }

        }
        #endregion

        #region UserClosedVideoWithoutReward

        /// <summary>
        /// The video was closed without a reward, so the game state is left as it was: only the
        /// flags change before control returns to the previous screen.
        /// </summary>
        internal void UserClosedVideoWithoutReward()
        {
            canGoFurther = true;
            isRearrangementDone = false;
            screenManager.swapScreen();
        }
        #endregion

        #region RewardUserMoves

        /// <summary>
        /// Grants the video reward: five extra moves, touch input back on, and the board character
        /// reinitialised before the screen switch.
        /// </summary>
        internal void RewardUserMoves()
        {
            is_user_rewarded = true;
            // Adds to the static move count, so 0 moves left becomes 5; is_user_rewarded, also
            // static, stays true after this call.
            moves += 5;
            canDetectTouch = true;
            panda_game.Initialize();
           
            screenManager.swapScreen();
            
        }

        #endregion

    }
}
