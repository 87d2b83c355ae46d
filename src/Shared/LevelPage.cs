using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using System.IO;
using SpriteReader;
using System.Xml.Linq;
using MonoGame.Extended.BitmapFonts;
using TweenEngine;
using TweenAccesors;
using MonoGame.Extended.TextureAtlases;
using MonoGame.Extended;
using Toy_Blast;
using Penguin_Rescue;


namespace Shared
{
    internal sealed class LevelPage : GameScreen

    {

        public static int actualLevel = 0;
        private int xGap;
        private float CurrentYCoord;
        Vector2 tappingPosition;
        bool isTap = false;
        private int tempLevelNumber;

        int NumberOfRow = 6;

        int NumberOfColumn = 4;

        int button_height = 90;

        int button_width = 90;

        public int noOfPages = 12;

        int xGapBetweenButtons = 15;

        int yGapBetweenButtons = 15;

        int ygap = 90;

        public Texture2D[] _textures = new Texture2D[15];

        public static Texture2D[] star = new Texture2D[2];

        public int[] _power_count = new int[3];

        public bool[] selected_power = new bool[3];
        public bool[] is_active_power = new bool[3];
        private SpineAnimation _video_ad;
        private int episode_number;

        private static LevelPage levelPage;

        private int Max_Level = 210;


        public Texture2D textCoin;
        private int TotalStars;

        private Texture2D lock_image,unlock_image;
        private Texture2D _backGround;

        private List<Vector2> _levelPositions = new List<Vector2>();
        private int bossDelay;

        private float rotation;
        public int calculateLevel;

        private int lengthOfInt;

        private int buttonLevelNumber;

        private Vector2 levelButtonPosition;


        string levelText;

        int storer;

        private TweenObject _tween, _tweenObject;

        bool up = false;
        float _scale_button = 0.8f;

        bool is_first_time = false;

        int play_button_y = 600;

        Point _close_button_position;


        internal static bool camefromLevelPage = false;


        private Color _bak_goal = new Color(54,23,15);
        private int current_episode = 0;

        private Texture2D _button;
        private bool isTweenUpdate;
        private int currentPage;
        private int initialNumber_of_page;

        private float level_button_scale;

        private int gestureCounter;

        private int star_per_chapter;

        private LevelPage()
        {
            isTopAdAvailable = false;
            isBottomAdAvailable = false;
            isServerAdAvailable = false;
        }

        public static LevelPage Instance
        {
            get 
            {
                if (levelPage == null)
                {
                    levelPage = new LevelPage();
                }
                return levelPage;
            }
        }

        float ICON_SCALE = 0.65f;
      
        public override void Initialize()
        {
            _tweenObject = new TweenObject();
            _tween = new TweenObject();
  
      
            UpdateConfiguration();

           

            GamePlay.Instance._video_ad = new SpineAnimation(Vector2(0, 0), "bao_lan", 0, 0, true, 3);
            GamePlay.Instance._video_ad_back = new SpineAnimation(Vector2(0, 0), "sky_gift_effect", 0, 0, true, 0);
            base.Initialize();
        }
        private void AddLevelPositions(int currentPage)
        {
           currentPage++;
            _levelPositions.Clear();

            if (currentPage == 16)
            {
                _levelPositions.Add(new Vector2(183, 671));
                _levelPositions.Add(new Vector2(166, 618));
                _levelPositions.Add(new Vector2(198, 568));
                _levelPositions.Add(new Vector2(257, 545));
                _levelPositions.Add(new Vector2(325, 539));
                _levelPositions.Add(new Vector2(393, 521));
                _levelPositions.Add(new Vector2(443, 487));
                _levelPositions.Add(new Vector2(416, 433));
                _levelPositions.Add(new Vector2(349, 418));
                _levelPositions.Add(new Vector2(286, 412));
                _levelPositions.Add(new Vector2(222, 403));
                _levelPositions.Add(new Vector2(180, 368));
                _levelPositions.Add(new Vector2(210, 321));
                _levelPositions.Add(new Vector2(274, 303));
                _levelPositions.Add(new Vector2(342, 298));
                _levelPositions.Add(new Vector2(405, 293));
                _levelPositions.Add(new Vector2(458, 271));
                _levelPositions.Add(new Vector2(437, 221));
                _levelPositions.Add(new Vector2(378, 209));
                _levelPositions.Add(new Vector2(313, 203));
                _levelPositions.Add(new Vector2(249, 200));
                _levelPositions.Add(new Vector2(190, 180));
                _levelPositions.Add(new Vector2(189, 119));


                return;
            }
            else if (currentPage == 15)
            {
                _levelPositions.Add(new Vector2(198, 659));
                _levelPositions.Add(new Vector2(201, 598));
                _levelPositions.Add(new Vector2(243, 545));
                _levelPositions.Add(new Vector2(298, 507));
                _levelPositions.Add(new Vector2(340, 453));
                _levelPositions.Add(new Vector2(375, 395));
                _levelPositions.Add(new Vector2(363, 334));
                _levelPositions.Add(new Vector2(319, 290));
                _levelPositions.Add(new Vector2(290, 239));
                _levelPositions.Add(new Vector2(263, 187));
                _levelPositions.Add(new Vector2(231, 133));



                return;
            }
            else if (currentPage == 14)
            {
                _levelPositions.Add(new Vector2(198, 671));
                _levelPositions.Add(new Vector2(224, 610));
                _levelPositions.Add(new Vector2(283, 568));
                _levelPositions.Add(new Vector2(363, 559));

                _levelPositions.Add(new Vector2(433, 531));
                _levelPositions.Add(new Vector2(417, 459));
                _levelPositions.Add(new Vector2(357, 413));
                _levelPositions.Add(new Vector2(280, 419));
                _levelPositions.Add(new Vector2(202, 433));
                _levelPositions.Add(new Vector2(174, 489));
                _levelPositions.Add(new Vector2(143, 545));





                _levelPositions.Add(new Vector2(33, 512));
                _levelPositions.Add(new Vector2(90, 462));
                _levelPositions.Add(new Vector2(92, 400));

                _levelPositions.Add(new Vector2(37, 357));
                _levelPositions.Add(new Vector2(87, 237));
                _levelPositions.Add(new Vector2(160, 209));
                _levelPositions.Add(new Vector2(222, 256));
                _levelPositions.Add(new Vector2(293, 300));
                _levelPositions.Add(new Vector2(378, 298));
                _levelPositions.Add(new Vector2(408, 243));
                _levelPositions.Add(new Vector2(342, 207));
                _levelPositions.Add(new Vector2(284, 180));
                _levelPositions.Add(new Vector2(219, 137));






                return;
            }
            else if (currentPage == 13)
            {
                _levelPositions.Add(new Vector2(193, 654));
                _levelPositions.Add(new Vector2(196, 578));
                _levelPositions.Add(new Vector2(234, 513));
                _levelPositions.Add(new Vector2(298, 477));
                _levelPositions.Add(new Vector2(378, 456));
                _levelPositions.Add(new Vector2(428, 413));
                _levelPositions.Add(new Vector2(390, 365));
                _levelPositions.Add(new Vector2(266, 300));
                _levelPositions.Add(new Vector2(240, 251));
                _levelPositions.Add(new Vector2(263, 193));
                _levelPositions.Add(new Vector2(293, 143));
                _levelPositions.Add(new Vector2(243, 103));



                return;
            }
            else if (currentPage == 12)
            {
                _levelPositions.Add(new Vector2(193, 672));
                _levelPositions.Add(new Vector2(207, 613));
                _levelPositions.Add(new Vector2(280, 592));
                _levelPositions.Add(new Vector2(355, 590));
                _levelPositions.Add(new Vector2(425, 566));
                _levelPositions.Add(new Vector2(427, 493));
                _levelPositions.Add(new Vector2(367, 456));
                _levelPositions.Add(new Vector2(298, 440));
                _levelPositions.Add(new Vector2(230, 437));
                _levelPositions.Add(new Vector2(163, 437));
                _levelPositions.Add(new Vector2(98, 425));
                _levelPositions.Add(new Vector2(74, 366));

                _levelPositions.Add(new Vector2(116, 315));
                _levelPositions.Add(new Vector2(171, 283));
                _levelPositions.Add(new Vector2(231, 256));
                _levelPositions.Add(new Vector2(278, 218));
                _levelPositions.Add(new Vector2(225, 184));
                _levelPositions.Add(new Vector2(151, 195));
                _levelPositions.Add(new Vector2(121, 153));
                _levelPositions.Add(new Vector2(174, 113));



                return;
            }
            
      

            else if (currentPage == 11)
            {
                _levelPositions.Add(new Vector2(199, 666));
                _levelPositions.Add(new Vector2(142, 618));
                _levelPositions.Add(new Vector2(110, 569));
                _levelPositions.Add(new Vector2(95, 510));
                _levelPositions.Add(new Vector2(136, 453));
                _levelPositions.Add(new Vector2(204, 424));
                _levelPositions.Add(new Vector2(269, 393));
                _levelPositions.Add(new Vector2(330, 357));
                _levelPositions.Add(new Vector2(387, 312));
                _levelPositions.Add(new Vector2(381, 246));

                _levelPositions.Add(new Vector2(313, 225));
                _levelPositions.Add(new Vector2(251, 198));
                _levelPositions.Add(new Vector2(215, 140));




                return;
            }
            else if (currentPage == 10) 
            {
                _levelPositions.Add(new Vector2(204, 677));
                _levelPositions.Add(new Vector2(249, 624)); 
                _levelPositions.Add(new Vector2(325, 581)); 
                _levelPositions.Add(new Vector2(404, 560));
                _levelPositions.Add(new Vector2(443, 513)); 
                _levelPositions.Add(new Vector2(378, 477));
                _levelPositions.Add(new Vector2(314, 446));
                _levelPositions.Add(new Vector2(258, 418));
                _levelPositions.Add(new Vector2(196, 387));
                _levelPositions.Add(new Vector2(143, 359));
                _levelPositions.Add(new Vector2(86, 327));

                _levelPositions.Add(new Vector2(30, 292)); 
                _levelPositions.Add(new Vector2(37, 218)); 
                _levelPositions.Add(new Vector2(104, 204));
                _levelPositions.Add(new Vector2(184, 187)); 
                _levelPositions.Add(new Vector2(263, 166)); 
                _levelPositions.Add(new Vector2(331, 142));
                _levelPositions.Add(new Vector2(367, 101));
            


                return;
            }
            else if (currentPage == 9)            
            {
                _levelPositions.Add(new Vector2(219, 671));
                _levelPositions.Add(new Vector2(274, 639));
                _levelPositions.Add(new Vector2(301, 595));
                _levelPositions.Add(new Vector2(202, 581));
                _levelPositions.Add(new Vector2(130, 604));
                _levelPositions.Add(new Vector2(63, 583));
                _levelPositions.Add(new Vector2(51, 521));
                _levelPositions.Add(new Vector2(110, 457));
                _levelPositions.Add(new Vector2(215, 440));
                _levelPositions.Add(new Vector2(317, 439));
                _levelPositions.Add(new Vector2(396, 401));
                _levelPositions.Add(new Vector2(411, 322));
                _levelPositions.Add(new Vector2(322, 316));
                _levelPositions.Add(new Vector2(234, 286));
                _levelPositions.Add(new Vector2(345, 228));
                _levelPositions.Add(new Vector2(261, 204));
                _levelPositions.Add(new Vector2(178, 177));
                _levelPositions.Add(new Vector2(222, 107));



                return;
            }
            else if (currentPage == 8)
            {
                _levelPositions.Add(new Vector2(181, 677));
                _levelPositions.Add(new Vector2(215, 624));
                _levelPositions.Add(new Vector2(286, 616));
                _levelPositions.Add(new Vector2(354, 610));
                _levelPositions.Add(new Vector2(423, 600));
                _levelPositions.Add(new Vector2(443, 542));
                _levelPositions.Add(new Vector2(378, 510));
                _levelPositions.Add(new Vector2(299, 496));
                _levelPositions.Add(new Vector2(222, 490));
                _levelPositions.Add(new Vector2(148, 489));
                _levelPositions.Add(new Vector2(80, 477));
                _levelPositions.Add(new Vector2(60, 427));

                _levelPositions.Add(new Vector2(113, 390));
                _levelPositions.Add(new Vector2(184, 374));
                _levelPositions.Add(new Vector2(255, 374));
                _levelPositions.Add(new Vector2(334, 371));
                _levelPositions.Add(new Vector2(408, 369));
                _levelPositions.Add(new Vector2(452, 324));

                _levelPositions.Add(new Vector2(430, 269));
                _levelPositions.Add(new Vector2(381, 233));
                _levelPositions.Add(new Vector2(319, 213));
                _levelPositions.Add(new Vector2(258, 195));
                _levelPositions.Add(new Vector2(210, 162));
                _levelPositions.Add(new Vector2(201, 109));
                return;
            }
             else if (currentPage == 7)
            {
                _levelPositions.Add(new Vector2(195, 669));
                _levelPositions.Add(new Vector2(239, 625));
                _levelPositions.Add(new Vector2(313, 621));
                _levelPositions.Add(new Vector2(383, 615));
                _levelPositions.Add(new Vector2(420, 572));
                _levelPositions.Add(new Vector2(364, 537));
                _levelPositions.Add(new Vector2(284, 527));
                _levelPositions.Add(new Vector2(210, 530));
                _levelPositions.Add(new Vector2(142, 518));
                _levelPositions.Add(new Vector2(83, 510));
                _levelPositions.Add(new Vector2(39, 475));
                _levelPositions.Add(new Vector2(71, 427));

                _levelPositions.Add(new Vector2(136, 400));
                _levelPositions.Add(new Vector2(201, 390));
                _levelPositions.Add(new Vector2(269, 377));
                _levelPositions.Add(new Vector2(339, 360));
                _levelPositions.Add(new Vector2(405, 340));
                _levelPositions.Add(new Vector2(454, 295));

                _levelPositions.Add(new Vector2(414, 242));
                _levelPositions.Add(new Vector2(342, 240));
                _levelPositions.Add(new Vector2(266, 243));
                _levelPositions.Add(new Vector2(202, 227));
                _levelPositions.Add(new Vector2(163, 184));
                 _levelPositions.Add(new Vector2(174, 119));
                return;
            }
            else if (currentPage == 6)
            {
                _levelPositions.Add(new Vector2(186, 669));
                _levelPositions.Add(new Vector2(192, 612));
                _levelPositions.Add(new Vector2(257, 595));
                _levelPositions.Add(new Vector2(336, 589));
                _levelPositions.Add(new Vector2(402, 578));
                _levelPositions.Add(new Vector2(457, 546));
                _levelPositions.Add(new Vector2(427, 492));
                _levelPositions.Add(new Vector2(364, 471));
                _levelPositions.Add(new Vector2(299, 457));
                _levelPositions.Add(new Vector2(228, 451));
                _levelPositions.Add(new Vector2(162, 439));
                _levelPositions.Add(new Vector2(102, 421));
                _levelPositions.Add(new Vector2(71, 356));

                _levelPositions.Add(new Vector2(148, 336));
                _levelPositions.Add(new Vector2(219, 333));
                _levelPositions.Add(new Vector2(283, 337));
                _levelPositions.Add(new Vector2(352, 333));
                _levelPositions.Add(new Vector2(402, 289));
                _levelPositions.Add(new Vector2(398, 237));

                _levelPositions.Add(new Vector2(337, 213));
                _levelPositions.Add(new Vector2(263, 218));
                _levelPositions.Add(new Vector2(193, 222));
                _levelPositions.Add(new Vector2(122, 201));
                _levelPositions.Add(new Vector2(134, 140));
                
                
                
                
                return;
            }
            else if (currentPage == 5)
            {

                _levelPositions.Add(new Vector2(181, 672));
                _levelPositions.Add(new Vector2(210, 619));
                _levelPositions.Add(new Vector2(287, 613));
                _levelPositions.Add(new Vector2(354, 607));
                _levelPositions.Add(new Vector2(422, 600));
                _levelPositions.Add(new Vector2(436, 546));
                _levelPositions.Add(new Vector2(380, 506));
                _levelPositions.Add(new Vector2(311, 496));
                _levelPositions.Add(new Vector2(239, 492));
                _levelPositions.Add(new Vector2(168, 490));
                _levelPositions.Add(new Vector2(96, 483));
                _levelPositions.Add(new Vector2(57, 443));
                _levelPositions.Add(new Vector2(95, 398));
                _levelPositions.Add(new Vector2(165, 374));
                _levelPositions.Add(new Vector2(252, 372));
                _levelPositions.Add(new Vector2(322, 371));
                _levelPositions.Add(new Vector2(393, 372));
                _levelPositions.Add(new Vector2(448, 339));
                _levelPositions.Add(new Vector2(442, 284));
                _levelPositions.Add(new Vector2(402, 243));
                _levelPositions.Add(new Vector2(345, 216));
                _levelPositions.Add(new Vector2(275, 200));
                _levelPositions.Add(new Vector2(210, 157));
                





                return;
            }
          
            else if (currentPage == 4)
            {

                _levelPositions.Add(new Vector2(181, 669));
                _levelPositions.Add(new Vector2(122, 642));
                _levelPositions.Add(new Vector2(77, 607));
                _levelPositions.Add(new Vector2(48, 562));
                _levelPositions.Add(new Vector2(66, 506));
                _levelPositions.Add(new Vector2(122, 478));
                _levelPositions.Add(new Vector2(193, 475));
                _levelPositions.Add(new Vector2(268, 481));
                _levelPositions.Add(new Vector2(339, 483));
                _levelPositions.Add(new Vector2(404, 472));
                _levelPositions.Add(new Vector2(448, 436));
                _levelPositions.Add(new Vector2(423, 380));
                _levelPositions.Add(new Vector2(360, 359));
                _levelPositions.Add(new Vector2(298, 353));
                _levelPositions.Add(new Vector2(228, 346));
                _levelPositions.Add(new Vector2(171, 319));
                _levelPositions.Add(new Vector2(210, 269));
                _levelPositions.Add(new Vector2(268, 239));
                _levelPositions.Add(new Vector2(322, 204));
                _levelPositions.Add(new Vector2(245, 186));
                _levelPositions.Add(new Vector2(196, 156));
                _levelPositions.Add(new Vector2(187, 103));



                return;
            }
            else if (currentPage == 3)
            {
                _levelPositions.Add(new Vector2(196, 675));
                _levelPositions.Add(new Vector2(216, 621));
                _levelPositions.Add(new Vector2(245, 574));
                _levelPositions.Add(new Vector2(290, 527));
                _levelPositions.Add(new Vector2(349, 487));
                _levelPositions.Add(new Vector2(396, 434));
                _levelPositions.Add(new Vector2(411, 377));
                _levelPositions.Add(new Vector2(345, 356));
                _levelPositions.Add(new Vector2(278, 339));
                _levelPositions.Add(new Vector2(216, 316));
                _levelPositions.Add(new Vector2(172, 278));
                _levelPositions.Add(new Vector2(172, 222));
                _levelPositions.Add(new Vector2(183, 166));
                _levelPositions.Add(new Vector2(222, 115));



                return;
            }
            else if (currentPage == 2)
            {
                _levelPositions.Add(new Vector2(201, 674));
                _levelPositions.Add(new Vector2(274, 637));
                _levelPositions.Add(new Vector2(345, 624));
                _levelPositions.Add(new Vector2(408, 603));
                _levelPositions.Add(new Vector2(449, 556));
                _levelPositions.Add(new Vector2(393, 513));
                _levelPositions.Add(new Vector2(319, 503));
                _levelPositions.Add(new Vector2(248, 507));
                _levelPositions.Add(new Vector2(178, 500));
                _levelPositions.Add(new Vector2(112, 486));
                _levelPositions.Add(new Vector2(78, 448));
      
                _levelPositions.Add(new Vector2(133, 410));
                _levelPositions.Add(new Vector2(207, 398));
                _levelPositions.Add(new Vector2(275, 396));
                _levelPositions.Add(new Vector2(348, 396));
                _levelPositions.Add(new Vector2(392, 368));

                _levelPositions.Add(new Vector2(328, 342));
                _levelPositions.Add(new Vector2(261, 334));
                _levelPositions.Add(new Vector2(184, 334));
                _levelPositions.Add(new Vector2(115, 340));
                _levelPositions.Add(new Vector2(77, 301));
                _levelPositions.Add(new Vector2(134, 265));
                _levelPositions.Add(new Vector2(210, 260));

                _levelPositions.Add(new Vector2(290, 266));
                _levelPositions.Add(new Vector2(363, 275));
                _levelPositions.Add(new Vector2(423, 251));
                _levelPositions.Add(new Vector2(316, 212));
                _levelPositions.Add(new Vector2(245, 198));
                _levelPositions.Add(new Vector2(195, 163));
                _levelPositions.Add(new Vector2(190, 110));
                return;
            }
            else if (currentPage == 1)
            {
                _levelPositions.Add(new Vector2(268, 618));
                _levelPositions.Add(new Vector2(324, 584));
                _levelPositions.Add(new Vector2(383, 554));
                _levelPositions.Add(new Vector2(428, 507));
                _levelPositions.Add(new Vector2(404, 456));
                _levelPositions.Add(new Vector2(333, 434));
                _levelPositions.Add(new Vector2(263, 442));
                _levelPositions.Add(new Vector2(199, 456));
                _levelPositions.Add(new Vector2(133, 463));
                _levelPositions.Add(new Vector2(72,  442));
                _levelPositions.Add(new Vector2(43,  393));
                _levelPositions.Add(new Vector2(63,  343));

                _levelPositions.Add(new Vector2(116, 312));
                _levelPositions.Add(new Vector2(183, 309));
                _levelPositions.Add(new Vector2(257, 313));
                _levelPositions.Add(new Vector2(321, 322));
                _levelPositions.Add(new Vector2(395, 318));
                _levelPositions.Add(new Vector2(422, 272));

                _levelPositions.Add(new Vector2(360, 236));
                _levelPositions.Add(new Vector2(301, 228));
                _levelPositions.Add(new Vector2(245, 222));
                _levelPositions.Add(new Vector2(184, 219));
                _levelPositions.Add(new Vector2(122, 204));
                _levelPositions.Add(new Vector2(83, 165));
                _levelPositions.Add(new Vector2(128, 122));

            }
        }


        public override void ReInitialize()
        {
            myGestureType = Microsoft.Xna.Framework.Input.Touch.GestureType.HorizontalDrag | Microsoft.Xna.Framework.Input.Touch.GestureType.Tap | Microsoft.Xna.Framework.Input.Touch.GestureType.VerticalDrag;

            ICON_SCALE = 0.65f;

            actualLevel = MainPage.LevelNumber;
            current_episode = 0;
            currentPage = 1;
            for (int i = 1; i <= this.noOfPages; i++)
            {
                if (actualLevel <= i * NumberOfColumn * NumberOfRow)
                {                    
                    currentPage = i;
                    break;

                }
            }

            _tween.Equation = TweenEngine.TweenEquations.easeOutBack;
            screenManager.UpdateTween(_tween, (int)GamePlay.TweenObjectValues.POSITION_X, 0.5f, -((currentPage - 1) * Device_Width) );

            isTweenUpdate = true;
           

           
            screenManager.tweenManager.killTarget(_tweenObject);
            _tweenObject.Location = new Vector2(0, -15);
            _tweenObject.Equation = TweenEngine.TweenEquations.easeOutBounce;

            Tween.to(_tweenObject, (int)GamePlay.TweenObjectValues.POSITION_Y, 1f)
                .target(0, 0)
                .ease(TweenEngine.TweenEquations.easeOutBounce).repeatYoyo(100,0.1f).start(this.screenManager.tweenManager);


            isTap = false;
            this.CurrentYCoord = 0;
            TotalStars = 0;

            _tween.Equation = TweenEngine.TweenEquations.easeOutBack;
            _tween.Location = new Vector2(0, 0);



            Update_Chapter_Stars();


            base.ReInitialize();


        }

        private void EnablePowers()
        {
            int power_index = -1;
            if (actualLevel == 40) //Rotor
            {
                power_index = 0;
            }
            if (actualLevel == 50) //Bomb
            {
                power_index = 1;
            }
            if (actualLevel == 60)
            {
                power_index = 2;
            }

            #region Power Update 

            if (power_index != -1 && !is_active_power[power_index])
            {
                _power_count[power_index] = 1;
                is_active_power[power_index] = true;

                MainPage.UpdateDatabaseInfo(power_index, 1, 3, 0);
                MainPage.UpdateDatabaseInfo(power_index + 3, 1, 3, 0);
              
            }
            #endregion

            
        }


        public override void LoadContent()
        {
            xGap = (Device_Width - (button_width * NumberOfColumn + xGapBetweenButtons * (NumberOfColumn - 1))) / 2;

            star[0] = LoadAsset<Texture2D>("gamePage\\star");
            star[1] = LoadAsset<Texture2D>("gamePage\\star1");


            _button = LoadAsset<Texture2D>("LevelPage\\button");

            

            lock_image = GamePlay.Instance.SpriteArray[36];
            unlock_image = GamePlay.Instance.SpriteArray[37];
           
                
            
            _backGround = LoadAsset<Texture2D>("LevelPageBackGround");


            
            base.LoadContent();

            
        }
        public void Load_Files_Per_Mode()
        {
            #region "Level Assets"

            GamePlay._sprites.Clear();

            PList plist = new PList();
            PList frameList = new PList();

            //files to read
            string[] fileName = { "_images.xml", "animation.xml", "numbers.xml" };

            //scan files to find out image names and location
            //adds image name as key and with rectangular area as Rectangle 
            for (int f = 0; f < fileName.Length; f++)
            {
                PList plist1 = new PList();
                plist1.Load(fileName[f]);
                frameList = (PList)plist1["frames"];
                foreach (KeyValuePair<string, object> entry in frameList)
                {

                    string key = entry.Key.Replace(".png", "");
                    PList pl = (PList)frameList[entry.Key];
                    string rectangle = (string)pl["frame"];
                    bool rotated = (bool)pl["rotated"];

                    if (fileName[f] == "bubble_animation.xml")
                    {
                        GamePlay._sprites.Add(key, new SpriteFrame(rectangle, rotated, false, true));
                    }
                    else
                    {
                        GamePlay._sprites.Add(key, new SpriteFrame(rectangle, rotated, false, false));
                    }

                }

            }
            #endregion

           
        }


        void LoadNewPlist()
        {



            PList plist = new PList();
            PList frameList = new PList();

            //files to read
            string[] fileName = { "480X320_3.xml" };

            //scan files to find out image names and location
            //adds image name as key and with rectangular area as Rectangle 
            for (int f = 0; f < fileName.Length; f++)
            {
                PList plist1 = new PList();
                plist1.Load(fileName[f]);
                frameList = (PList)plist1["frames"];
                foreach (KeyValuePair<string, object> entry in frameList)
                {

                    string key = entry.Key.Replace(".png", "");
                    PList pl = (PList)frameList[entry.Key];
                    string rectangle = (string)pl["textureRect"];
                    bool rotated = (bool)pl["textureRotated"];
                    GamePlay._sprites.Add(key, new SpriteFrame(rectangle, rotated, false, false));
                }

            }
        }

        public override void UpdateConfiguration()
        {
            play_button_y = 600;
            _close_button_position = new Point(375, 170);

            level_button_scale = 0.4f;



            this.CurrentYCoord = 0;

            int[] _maxMoves = new int[] { 25, 30, 14, 22, 23, 24, 24, 24, 18,

                                       18, 13, 20, 12, 24, 11, 23, 25, 30, 14,

                                        22, 23, 24, 24, 24, 18,
                18, 13, 20, 12, 24, 11, 23, 25, 30, 14, 22, 23, 24, 24, 24, 18, 18, 13, 20,

                9};


            base.UpdateConfiguration();
        }
        private void AddLevelPositionsForLandScape(int currentPage)
        {
            currentPage++;
            _levelPositions.Clear();
            if (currentPage == 1)
            {
                _levelPositions.Add(new Vector2(446.9727f, 177.0235f));
                _levelPositions.Add(new Vector2(557.959f, 125.4847f));
                _levelPositions.Add(new Vector2(663.9648f, 57.56094f));
                _levelPositions.Add(new Vector2(711.2288f, -43.4379f));
                _levelPositions.Add(new Vector2(610.4614f, -118.4379f));
                _levelPositions.Add(new Vector2(447.9736f, -115.4496f));
                _levelPositions.Add(new Vector2(313.9893f, -87.47629f));
                _levelPositions.Add(new Vector2(190.8998f, -81.43594f));
                _levelPositions.Add(new Vector2(94.15874f, -140.6868f));
                _levelPositions.Add(new Vector2(82.97314f, -249.931f));
                _levelPositions.Add(new Vector2(186.4868f, -329.428f));
                _levelPositions.Add(new Vector2(334.9709f, -335.9027f));

                _levelPositions.Add(new Vector2(476.9775f, -320.9319f));
                _levelPositions.Add(new Vector2(614.9812f, -312.9193f));
                _levelPositions.Add(new Vector2(705.957f, -385.9893f));
                _levelPositions.Add(new Vector2(593.9697f, -461.9095f));
                _levelPositions.Add(new Vector2(466.9341f, -477.9193f));
                _levelPositions.Add(new Vector2(343.9182f, -480.7836f));
                _levelPositions.Add(new Vector2(231.9159f, -500.7617f));
                _levelPositions.Add(new Vector2(141.9922f, -560.4651f));
                _levelPositions.Add(new Vector2(210.9619f, -645.718f));
                _levelPositions.Add(new Vector2(313.8833f, -714.7607f));
            }

        }
        public override void Draw(GameTime gameTime)
        {
            spriteBatch.Draw(_backGround, Rectangle(0, 0, Device_Width, Device_Height), Color.White);

            spriteBatch.Draw(_textures[0], new Vector2( Device_Width / 2,  _textures[0].Height / 2),default(Rectangle?), Color.White, 0, new Vector2( _textures[0].Width / 2,  _textures[0].Height / 2), 0.8f, SpriteEffects.None, 0);
            spriteBatch.Draw(_textures[0], new Vector2(Device_Width / 2, 700 + _textures[0].Height / 2), default(Rectangle?), Color.White, MathHelper.ToRadians(180f), new Vector2(_textures[0].Width / 2, _textures[0].Height / 2), 0.8f, SpriteEffects.None, 0);
            spriteBatch.DrawString(NEW_FONT, "Chapter " + currentPage, new Vector2((Device_Width - NEW_FONT.MeasureString("Chapter " + currentPage).Width / 2) / 2, 20), Color.White, 0, new Vector2(0, 0), 0.5f, SpriteEffects.None, 0);
            spriteBatch.Draw(GamePlay.Instance._assets[34], new Vector2(200, 763), default(Rectangle?), Color.White, MathHelper.ToRadians(12), new Vector2(GamePlay.Instance._assets[34].Width / 2, GamePlay.Instance._assets[34].Height / 2), 0.27f, SpriteEffects.None, 0);
            spriteBatch.DrawString(NEW_FONT, "         " + star_per_chapter + " / " + 72, new Vector2((Device_Width - NEW_FONT.MeasureString("         " + star_per_chapter + " / " + 72).Width /2) / 2, 745), Color.White, 0, new Vector2(0, 0), 0.5f, SpriteEffects.None, 0);


            if (currentPage > 1)
            {
                spriteBatch.Draw(_button, new Vector2(Device_Width / 2 - 205, 55), default(Rectangle?), Color.White, 0, new Vector2(_button.Width / 2, _button.Height / 2), 0.75f, SpriteEffects.None, 0);
            }
            if (currentPage < noOfPages)
            {
                spriteBatch.Draw(_button, new Vector2(Device_Width / 2 + 205, 55), default(Rectangle?), Color.White, 0, new Vector2(_button.Width / 2, _button.Height / 2), 0.75f, SpriteEffects.FlipHorizontally, 0);
            }
           
            DrawLevel();
            
            base.Draw(gameTime);
        }


        public void DrawLevel()
        {
            for (int j = 0; j < noOfPages; j++)
            {
                for (int i = 0; i < this.NumberOfRow; i++)
                {

                    for (int k = 0; k < this.NumberOfColumn; k++)
                    {
                        levelButtonPosition.X = j * Device_Width + xGap + (button_width + xGapBetweenButtons) * k + _tween.Location.X;
                        levelButtonPosition.Y = ygap + (button_height + yGapBetweenButtons) * i + 2;
                        buttonLevelNumber = j * NumberOfRow * NumberOfColumn + (NumberOfColumn * i + k + 1);
                        levelText = Convert.ToString(buttonLevelNumber);
                        lengthOfInt = levelText.Length;
                        


                        if (actualLevel == 0) actualLevel = 1;
                        if (actualLevel >= buttonLevelNumber)
                        {
                            if (actualLevel == buttonLevelNumber)
                            {
                                spriteBatch.Draw(GamePlay.Instance.SpriteArray[35], levelButtonPosition - new Vector2(0, 15) + _tweenObject.Location, default(Rectangle?), Color.White);
                            }
                            else
                            {
                                spriteBatch.Draw(unlock_image, levelButtonPosition, default(Rectangle?), Color.White);

                               
                                spriteBatch.DrawString(NEW_FONT, levelText, levelButtonPosition + new Vector2((button_width - NEW_FONT.MeasureString(levelText).Width / 2) / 2, 20), Color.White, 0, new Vector2(0, 0), 0.5f, SpriteEffects.None, 0);

                                int _star = MainPage.Instance.adventure_starList_[buttonLevelNumber - 1];
                                if (_star == 1)
                                {
                                    spriteBatch.Draw(GamePlay.Instance._assets[30], levelButtonPosition, default(Rectangle?), Color.White);
                                }
                                else if (_star == 2)
                                {
                                    spriteBatch.Draw(GamePlay.Instance._assets[29], levelButtonPosition, default(Rectangle?), Color.White);
                                }
                                else if (_star == 3)
                                {
                                    spriteBatch.Draw(GamePlay.Instance._assets[26], levelButtonPosition, default(Rectangle?), Color.White);
                                }
                            }
                            
                        }
                        else
                        {
                            spriteBatch.Draw(lock_image, levelButtonPosition, default(Rectangle?), Color.White);
                        }
                    }
                }
            }
        }
        void Target_Screen_DrawforLandScape()
        {
            Vector2 position = new Vector2(0, _tweenObject.Location.Y);
            float _extra_scale = _tweenObject.Location.X;

            spriteBatch.Draw(screenManager.blank, Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.7f);

            float _a;
            spriteBatch.Draw(GameSummary.Instance.gameSummaryImage, new Vector2( Device_Width / 2,  Device_Height / 2) + _tweenObject.Location,
               default(Rectangle?), Color.White, 0, new Vector2( GameSummary.Instance.gameSummaryImage.Width / 2,  GameSummary.Instance.gameSummaryImage.Height / 2), new Vector2(0.85f, 0.85f), SpriteEffects.None, 0);

            spriteBatch.DrawString(Bitmap_Font, "LEVEL " + calculateLevel, new Vector2((Device_Width - Bitmap_Font.MeasureString("LEVEL " + calculateLevel).Width * 0.8f) / 2, 25) + _tweenObject.Location, Color.White, 0, new Vector2(0, 0), 0.8f, SpriteEffects.None, 0);



            spriteBatch.Draw(star[1],  new Vector2(305, 145) + _tweenObject.Location, default(Rectangle?), Color.White, MathHelper.ToRadians(-13), new Vector2(star[1].Width / 2, star[1].Height / 2), 0.5f,SpriteEffects.None, 0 );
            spriteBatch.Draw(star[1], new Vector2(399, 125) + _tweenObject.Location, default(Rectangle?), Color.White, MathHelper.ToRadians(0), new Vector2(star[1].Width / 2, star[1].Height / 2), 0.5f, SpriteEffects.None, 0);
            spriteBatch.Draw(star[1], new Vector2(493, 145) + _tweenObject.Location, default(Rectangle?), Color.White, MathHelper.ToRadians(16), new Vector2(star[1].Width / 2, star[1].Height / 2), 0.5f, SpriteEffects.None, 0);
            int _star = MainPage.Instance.adventure_starList_[calculateLevel - 1];
            switch (_star)
            {
                case 1:
                    spriteBatch.Draw(star[0],  new Vector2(305, 145) + _tweenObject.Location, default(Rectangle?), Color.White, MathHelper.ToRadians(-13), new Vector2(star[0].Width / 2, star[0].Height / 2), 0.5f,SpriteEffects.None, 0 );
                    break;
                case 2:
                    spriteBatch.Draw(star[0],  new Vector2(305, 145) + _tweenObject.Location, default(Rectangle?), Color.White, MathHelper.ToRadians(-13), new Vector2(star[0].Width / 2, star[0].Height / 2), 0.5f,SpriteEffects.None, 0 );
                    spriteBatch.Draw(star[0], new Vector2(399, 125) + _tweenObject.Location, default(Rectangle?), Color.White, MathHelper.ToRadians(0), new Vector2(star[0].Width / 2, star[0].Height / 2), 0.5f, SpriteEffects.None, 0);
                    break;
                case 3:
                    spriteBatch.Draw(star[0],  new Vector2(305, 145) + _tweenObject.Location, default(Rectangle?), Color.White, MathHelper.ToRadians(-13), new Vector2(star[0].Width / 2, star[0].Height / 2), 0.5f,SpriteEffects.None, 0 );
                    spriteBatch.Draw(star[0], new Vector2(399, 125) + _tweenObject.Location, default(Rectangle?), Color.White, MathHelper.ToRadians(0), new Vector2(star[0].Width / 2, star[0].Height / 2), 0.5f, SpriteEffects.None, 0);
                    spriteBatch.Draw(star[0], new Vector2(493, 145) + _tweenObject.Location, default(Rectangle?), Color.White, MathHelper.ToRadians(16), new Vector2(star[0].Width / 2, star[0].Height / 2), 0.5f, SpriteEffects.None, 0);
                    break;
            }
            
            position = new Vector2(0, _tweenObject.Location.Y - 140);

            spriteBatch.Draw(_textures[0], new Vector2(Device_Width / 2 - 4, 375) + position,
               default(Rectangle?), Color.White, 0, new Vector2( _textures[0].Width / 2,  _textures[0].Height / 2), 0.9f + _extra_scale, SpriteEffects.None, 0);

            spriteBatch.DrawString(Bitmap_Font, "Start Level With:", new Vector2((Device_Width - Bitmap_Font.MeasureString("Start Level With:").Width*0.65f)/2, 425) + position,
                Color.White, 0, new Vector2(0, 0), 0.65f + _extra_scale, SpriteEffects.None, 0);

            spriteBatch.DrawString(Bitmap_Font, "Goal",  new Vector2((Device_Width - Bitmap_Font.MeasureString("Goal").Width*0.65f)/2, 320) + position, Color.White, 0, new Vector2(0, 0), 0.65f + _extra_scale, SpriteEffects.None, 0);


            _a = (Device_Width - (GamePlay.Instance._list_of_target.Count) * 65) / 2 - (2.5f * GamePlay.Instance._list_of_target.Count + 0);
               
            for (int i = 0; i < GamePlay.Instance._list_of_target.Count; i++)
            {
                GamePlay.Instance._list_of_target[i].Draw(spriteBatch, new Vector2(_a + i * 65, 350) + position, 0.9f);
                spriteBatch.DrawString(Bitmap_Font, "" + GamePlay.Instance._list_of_target[i]._level_display_count, new Vector2(_a + i * 65, 377) + new Vector2(45, -10) + position, Color.White, 0, new Vector2(0, 0), 0.5f + _extra_scale, SpriteEffects.None, 0);
            }


            string[] _name = { "Rotor", "Bomb", "Collect_Color_Blast" };
            float[] _scale = new float[] { 0.83f, 0.86f, 0.74f, };


            position = new Vector2(160, _tweenObject.Location.Y - 160);

            _extra_scale = -0.45f;
            spriteBatch.Draw(_textures[3],  new Vector2(Device_Width / 2,  505 + position.Y), default(Rectangle?), Color.White, 0, new Vector2( _textures[3].Width / 2,  _textures[3].Height / 2), new Vector2(0.85f, 0.88f), SpriteEffects.None, 0);

          
            for (int i = 0; i < 3; i++)
            {
                if (is_active_power[i] )
                {
                    spriteBatch.Draw(_textures[2],  new Vector2(175 + i * 65, 507) + position, default(Rectangle?), Color.White, 0, new Vector2( _textures[2].Width / 2,  _textures[2].Height / 2), 1 + _extra_scale, SpriteEffects.None, 0);
                    spriteBatch.Draw(_textures[13],  new Vector2(175 + i * 65, 508) + position, new Rectangle?(GamePlay._sprites[_name[i]]._source), Color.White, GamePlay._sprites[_name[i]].angle, GamePlay._sprites[_name[i]].center, _scale[i] + _extra_scale, SpriteEffects.None, 0);
        

                    if (selected_power[i])
                    {
                        spriteBatch.Draw(GamePlay.Instance._assets[9],  new Vector2(190 + i * 65, 520) + position, default(Rectangle?), Color.White, 0, new Vector2( GamePlay.Instance._assets[9].Width / 2,  GamePlay.Instance._assets[9].Height / 2), 0.45f, SpriteEffects.None, 0);
                    }
                    else if (_power_count[i] > 0)
                    {
                        spriteBatch.DrawString(Bitmap_Font, "" + _power_count[i], new Vector2(180 + i * 65, 510) + position, Color.White, 0, new Vector2(0, 0), 0.7f, SpriteEffects.None, 0);
                    }
                    else
                    {
                        spriteBatch.Draw(GamePlay.Instance._assets[7],  new Vector2(192 + i * 65, 525) + position, default(Rectangle?), Color.White, 0, new Vector2( GamePlay.Instance._assets[7].Width / 2,  GamePlay.Instance._assets[7].Height / 2), 0.5f, SpriteEffects.None, 0);
                    }
                }
                else
                {
                    spriteBatch.Draw(_textures[14],  new Vector2(175 + i * 65, 507) + position, default(Rectangle?), Color.White, 0, new Vector2( _textures[14].Width / 2,  _textures[14].Height / 2), 1 + _extra_scale, SpriteEffects.None, 0);                    
                }
            }

            #region Call Close Button

            int width = MainPage.Instance.button.Width;
            int height = MainPage.Instance.button.Height;

            spriteBatch.Draw(_textures[10], new Vector2(_close_button_position.X, _close_button_position.Y) + _tweenObject.Location, Color.White);



            spriteBatch.Draw(MainPage.Instance.button,  new Vector2(Device_Width / 2,  play_button_y) + _tweenObject.Location,
                default(Rectangle?), Color.White, 0, new Vector2( MainPage.Instance.button.Width / 2,  MainPage.Instance.button.Height / 2), _scale_button, SpriteEffects.None, 0);
            #endregion
        }

        public void UpdateButton()
        {
            if (up)
            {
                if (_scale_button + 0.01f < 0.85f)
                {
                    _scale_button += 0.01f;
                }
                else
                {
                    _scale_button = 0.85f;
                    up = false;
                }
            }
            else
            {
                if (_scale_button - 0.01f > 0.75)
                {
                    _scale_button -= 0.01f;
                }
                else
                {
                    _scale_button = 0.75f;
                    up = true;
                }
            }
        }

        void Target_Screen_Draw()
        {
            Vector2 position = new Vector2(0, _tweenObject.Location.Y);
            float _extra_scale = _tweenObject.Location.X;


            spriteBatch.Draw(screenManager.blank, Rectangle(0, 0, Device_Width, Device_Height), Color.Black * 0.7f);
          

            


            float _a;
            spriteBatch.Draw(GameSummary.Instance.gameSummaryImage,  new Vector2( Device_Width / 2,  Device_Height / 2) + _tweenObject.Location,
               default(Rectangle?), Color.White, 0, new Vector2( GameSummary.Instance.gameSummaryImage.Width / 2,  GameSummary.Instance.gameSummaryImage.Height / 2), new Vector2(1, 1), SpriteEffects.None, 0);

            spriteBatch.DrawString(Bitmap_Font, "Level " + calculateLevel, new Vector2((Device_Width - Bitmap_Font.MeasureString("Level " + calculateLevel).Width * 0.85f) / 2, 148) + _tweenObject.Location, Color.White, 0, new Vector2(0, 0), 0.85f, SpriteEffects.None, 0);
            
            spriteBatch.Draw(star[1],  new Vector2(140, 295) + _tweenObject.Location, default(Rectangle?), Color.White, MathHelper.ToRadians(-13), new Vector2(star[1].Width / 2, star[1].Height / 2), 0.6f,SpriteEffects.None, 0 );
            spriteBatch.Draw(star[1], new Vector2(239, 255) + _tweenObject.Location, default(Rectangle?), Color.White, MathHelper.ToRadians(0), new Vector2(star[1].Width / 2, star[1].Height / 2), 0.6f, SpriteEffects.None, 0);
            spriteBatch.Draw(star[1], new Vector2(338, 295) + _tweenObject.Location, default(Rectangle?), Color.White, MathHelper.ToRadians(16), new Vector2(star[1].Width / 2, star[1].Height / 2), 0.6f, SpriteEffects.None, 0);
            int _star = MainPage.Instance.adventure_starList_[calculateLevel - 1];
            switch (_star)
            {
                case 1:
                    spriteBatch.Draw(star[0],  new Vector2(140, 295) + _tweenObject.Location, default(Rectangle?), Color.White, MathHelper.ToRadians(-13), new Vector2(star[0].Width / 2, star[0].Height / 2), 0.6f, SpriteEffects.None, 0);
                    break;
                case 2:
                    spriteBatch.Draw(star[0],  new Vector2(140, 295) + _tweenObject.Location, default(Rectangle?), Color.White, MathHelper.ToRadians(-13), new Vector2(star[0].Width / 2, star[0].Height / 2), 0.6f, SpriteEffects.None, 0);
                    spriteBatch.Draw(star[0], new Vector2(239, 255) + _tweenObject.Location, default(Rectangle?), Color.White, MathHelper.ToRadians(0), new Vector2(star[0].Width / 2, star[0].Height / 2), 0.6f, SpriteEffects.None, 0);                    
                    break;
                case 3:
                    spriteBatch.Draw(star[0],  new Vector2(140, 295) + _tweenObject.Location, default(Rectangle?), Color.White, MathHelper.ToRadians(-13), new Vector2(star[0].Width / 2, star[0].Height / 2), 0.6f, SpriteEffects.None, 0);
                    spriteBatch.Draw(star[0], new Vector2(239, 255) + _tweenObject.Location, default(Rectangle?), Color.White, MathHelper.ToRadians(0), new Vector2(star[0].Width / 2, star[0].Height / 2), 0.6f, SpriteEffects.None, 0);
                    spriteBatch.Draw(star[0], new Vector2(338, 295) + _tweenObject.Location, default(Rectangle?), Color.White, MathHelper.ToRadians(16), new Vector2(star[0].Width / 2, star[0].Height / 2), 0.6f, SpriteEffects.None, 0);
                    break;
            }

            position = new Vector2(0, _tweenObject.Location.Y + 30);



            spriteBatch.Draw(_textures[0], new Vector2(Device_Width/2, 375) + position,
               default(Rectangle?), Color.White, 0, new Vector2( _textures[0].Width / 2,  _textures[0].Height / 2), 1 + _extra_scale, SpriteEffects.None, 0);

            spriteBatch.DrawString(Bitmap_Font, "Start Level With:", new Vector2((Device_Width - Bitmap_Font.MeasureString("Start Level With:").Width*0.75f)/2, 422) + position,
                Color.White, 0, new Vector2(0, 0), 0.75f + _extra_scale, SpriteEffects.None, 0);

            spriteBatch.DrawString(Bitmap_Font, "Goal",  new Vector2((Device_Width - Bitmap_Font.MeasureString("Goal").Width*1f)/2, 298) + position, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, 0);


            _a = (Device_Width - (GamePlay.Instance._list_of_target.Count) * 75) / 2 - ( 0);
               

            for (int i = 0; i < GamePlay.Instance._list_of_target.Count; i++)
            {
                GamePlay.Instance._list_of_target[i].Draw(spriteBatch, new Vector2(_a + i * 75, 350) + position, 1);
                spriteBatch.DrawString(Bitmap_Font, "" + GamePlay.Instance._list_of_target[i]._level_display_count, new Vector2(_a + i * 75, 378) + new Vector2(48, -10) + position, Color.White, 0, new Vector2(0, 0), 0.5f + _extra_scale, SpriteEffects.None, 0);
            }


            spriteBatch.Draw(_textures[3],  new Vector2(Device_Width/2, 495) + position, default(Rectangle?), Color.White, 0, new Vector2( _textures[3].Width / 2,  _textures[3].Height / 2), new Vector2(0.9f, 1f), SpriteEffects.None, 0);

            string[] _name = { "Rotor", "Bomb", "Collect_Color_Blast" };
            float[] _scale = new float[] { 0.42f, 0.47f, 0.28f, };
          
            for (int i = 0; i < 3; i++)
            {
                if (is_active_power[i])
                {
                    spriteBatch.Draw(_textures[2],  new Vector2(158 + i * 80, 497) + position, default(Rectangle?), Color.White, 0, new Vector2( _textures[2].Width / 2,  _textures[2].Height / 2), 0.6f + _extra_scale, SpriteEffects.None, 0);
                    spriteBatch.Draw(_textures[13],  new Vector2(158 + i * 80, 497) + position, new Rectangle?(GamePlay._sprites[_name[i]]._source), Color.White, GamePlay._sprites[_name[i]].angle, GamePlay._sprites[_name[i]].center, _scale[i] + _extra_scale, SpriteEffects.None, 0);


                    if (selected_power[i])
                    {
                        spriteBatch.Draw(GamePlay.Instance._assets[9],  new Vector2(172 + i * 80, 510) + position, default(Rectangle?), Color.White, 0, new Vector2( GamePlay.Instance._assets[9].Width / 2,  GamePlay.Instance._assets[9].Height / 2), 0.5f, SpriteEffects.None, 0);
                    }
                    else if (_power_count[i] > 0)
                    {
                        spriteBatch.DrawString(Bitmap_Font, "" + _power_count[i], new Vector2(162 + i * 80, 500) + position, Color.White, 0, new Vector2(0, 0), 0.8f, SpriteEffects.None, 0);
                    }
                    else
                    {
                        spriteBatch.Draw(GamePlay.Instance._assets[7],  new Vector2(180 + i * 80, 520) + position, default(Rectangle?), Color.White, 0, new Vector2( GamePlay.Instance._assets[7].Width / 2,  GamePlay.Instance._assets[7].Height / 2), 0.65f, SpriteEffects.None, 0);
                    }
                }
                else
                {
                    spriteBatch.Draw(_textures[14],  new Vector2(158 + i * 80, 497) + position, default(Rectangle?), Color.White, 0, new Vector2( _textures[14].Width / 2,  _textures[14].Height / 2), 0.55f + _extra_scale, SpriteEffects.None, 0);
                }
            }

            #region Call Close Button

            int width = MainPage.Instance.button.Width;
            int height = MainPage.Instance.button.Height;

            spriteBatch.Draw(_textures[10], new Vector2(_close_button_position.X, _close_button_position.Y) + _tweenObject.Location, Color.White);



            spriteBatch.Draw(MainPage.Instance.button,  new Vector2(Device_Width / 2,  play_button_y) + _tweenObject.Location,
                default(Rectangle?), Color.White, 0, new Vector2( MainPage.Instance.button.Width / 2,  MainPage.Instance.button.Height / 2), _scale_button, SpriteEffects.None, 0);

            spriteBatch.DrawString(NEW_FONT, "PLAY", new Vector2((Device_Width - (_scale_button - 0.2f) * NEW_FONT.MeasureString("PLAY").Width) / 2, play_button_y - 15) + _tweenObject.Location,  Color.White, 0, new Vector2(0, 0), _scale_button - 0.2f, SpriteEffects.None, 0);
            #endregion
        }


        public override void Update(GameTime gameTime)
        {
            if (isTweenUpdate && (_tween.Location.X % Device_Width == 0))
            {
                int pageNumber = (int)(_tween.Location.X / Device_Width);

                switch (pageNumber)
                {
                    case 0:
                        isTweenUpdate = false;
                        currentPage = Math.Abs(pageNumber) + 1;
                        initialNumber_of_page = (currentPage - 1) * NumberOfRow * NumberOfColumn;
                        break;
                    case -1:
                        isTweenUpdate = false;
                        currentPage = 1 + 1;
                        initialNumber_of_page = (currentPage - 1) * NumberOfRow * NumberOfColumn;
                        break;
                    case -2:
                        isTweenUpdate = false;
                        currentPage = 2 + 1;
                        initialNumber_of_page = (currentPage - 1) * NumberOfRow * NumberOfColumn;
                        break;
                    case -3:
                        isTweenUpdate = false;
                        currentPage = 3 + 1;
                        initialNumber_of_page = (currentPage - 1) * NumberOfRow * NumberOfColumn;
                        break;
                    case -4:
                       
                        isTweenUpdate = false;
                        currentPage = 4 + 1;
                        initialNumber_of_page = (currentPage - 1) * NumberOfRow * NumberOfColumn;
                        break;
                    case -5:
                        isTweenUpdate = false;
                        currentPage = 5 + 1;
                        initialNumber_of_page = (currentPage - 1) * NumberOfRow * NumberOfColumn;
                        break;
                    case -6:
                        isTweenUpdate = false;
                        currentPage = 6 + 1;
                        initialNumber_of_page = (currentPage - 1) * NumberOfRow * NumberOfColumn;
                        break;
                    case -7:
                        isTweenUpdate = false;
                        currentPage = 7 + 1;
                        initialNumber_of_page = (currentPage - 1) * NumberOfRow * NumberOfColumn;
                        break;

                    case -8:
                        isTweenUpdate = false;
                        currentPage = 8 + 1;
                        initialNumber_of_page = (currentPage - 1) * NumberOfRow * NumberOfColumn;
                        break;
                    default:
                        isTweenUpdate = false;
                        currentPage = Math.Abs(pageNumber) + 1;
                        initialNumber_of_page = (currentPage - 1) * NumberOfRow * NumberOfColumn;
                        break;

                }
                Update_Chapter_Stars();
            }


            
            rotation += 1f;
            rotation %= 360.0f;
           


            updateLevel(gameTime);
            checkTapping();
            base.Update(gameTime);

        }

        private void Update_Chapter_Stars()
        {
            star_per_chapter = 0;
            for (int index = initialNumber_of_page + 1; index < initialNumber_of_page + 1 + 24; index++) //24 levels per chapter
            {
                star_per_chapter += MainPage.Instance.adventure_starList_[index - 1];
            }
        }

        public void updateLevel(GameTime gameTime)
        {

            #region Swipe Updation

            if (!TouchPanel.IsGestureAvailable)
            {
                gestureCounter = 0;
            }

            while (TouchPanel.IsGestureAvailable)
            {
                gesture = TouchPanel.ReadGesture();
                switch (gesture.GestureType)
                {

                    //when finger is swipe left or right
                    //That time  next level need to be open
                    //and previous level need to be close
                    case GestureType.HorizontalDrag:
                        if (gestureCounter == 0 && !isTweenUpdate)
                        {
                            switch (currentPage)
                            {
                                case 1:
                                    if (gesture.Delta.X < 0)
                                    {
                                        _tween.Equation = TweenEngine.TweenEquations.easeOutBack;
                                        screenManager.UpdateTween(_tween, (int)GamePlay.TweenObjectValues.POSITION_X, 0.5f, -Device_Width);

                                        isTweenUpdate = true;
                                    }
                                    break;                                   
                                default:
                                   
                                        if (currentPage < noOfPages)
                                        {
                                            if (gesture.Delta.X > 0)
                                            {
                                                _tween.Equation = TweenEngine.TweenEquations.easeOutBack;
                                                screenManager.UpdateTween(_tween, (int)GamePlay.TweenObjectValues.POSITION_X, 0.5f, Device_Width);

                                                isTweenUpdate = true;
                                            }
                                            else if (gesture.Delta.X < 0)
                                            {
                                                _tween.Equation = TweenEngine.TweenEquations.easeOutBack;
                                                screenManager.UpdateTween(_tween, (int)GamePlay.TweenObjectValues.POSITION_X, 0.5f, -Device_Width);

                                                isTweenUpdate = true;
                                            }
                                        }
                                        else
                                        {
                                            if (gesture.Delta.X > 0)
                                            {
                                                _tween.Equation = TweenEngine.TweenEquations.easeOutBack;
                                                screenManager.UpdateTween(_tween, (int)GamePlay.TweenObjectValues.POSITION_X, 0.5f, Device_Width);

                                                isTweenUpdate = true;
                                            }
                                        }
                                    
                                    break;
                            }
                            if (gesture.Delta.X != 0)
                            {
                                gestureCounter = 1;
                                
                                initialNumber_of_page = (currentPage - 1) * NumberOfRow * NumberOfColumn;
                            }
                        }
                        break;
                    case GestureType.Tap:
                        if (!isTap && !isTweenUpdate)
                        {
                            if (screenManager.checkPoints(Rectangle(Device_Width / 2 - 235, 12, 76, 76)))
                            {
                                if (currentPage > 1)
                                {
                                    _tween.Equation = TweenEngine.TweenEquations.easeOutBack;
                                    screenManager.UpdateTween(_tween, (int)GamePlay.TweenObjectValues.POSITION_X, 0.5f, Device_Width);

                                    isTweenUpdate = true;

                                    initialNumber_of_page = (currentPage - 1) * NumberOfRow * NumberOfColumn;
                                }
                            }
                            else if (screenManager.checkPoints(Rectangle(Device_Width / 2 + 160, 12, 76, 76)))
                            {
                                if (currentPage < noOfPages)
                                {
                                    _tween.Equation = TweenEngine.TweenEquations.easeOutBack;
                                    screenManager.UpdateTween(_tween, (int)GamePlay.TweenObjectValues.POSITION_X, 0.5f, -Device_Width);

                                    isTweenUpdate = true;

                                    initialNumber_of_page = (currentPage - 1) * NumberOfRow * NumberOfColumn;
                                }
                            }
                            else
                            {
                                isTap = true;
                                tappingPosition = gesture.Position;
                            }
                        }
                        break;
                    case GestureType.VerticalDrag:
                        break;
                }

            }

            #endregion
        }

        private void ReInitializeNew()
        {
            actualLevel = MainPage.LevelNumber;
            initialNumber_of_page = 0;
            isTap = false;
            this.CurrentYCoord = 0;
        }


        private void Load_BackGround(string path)
        {
            #region "Background"
            using (Stream stream = Activity1._instance.Assets.Open(path))
            {
                this._backGround = Texture2D.FromStream(screenManager.GraphicsDevice, stream);

            }
            #endregion
        }
        public void checkTapping()
        {
            if (isTap)
            {
                if (screenManager.checkPoints(Rectangle(xGap, ygap, Device_Width - 2 * xGap, button_height * NumberOfRow + yGapBetweenButtons * (NumberOfRow - 1)), tappingPosition))
                {
                    for (int i = 0; i < NumberOfRow; i++)
                    {
                        for (int j = 0; j < NumberOfColumn; j++)
                        {
                            levelButtonPosition.X = xGap + (button_width + xGapBetweenButtons) * j;
                            levelButtonPosition.Y = ygap  + (button_height + yGapBetweenButtons) * i;


                            if (screenManager.checkPoints(Rectangle(Convert.ToInt32(levelButtonPosition.X), Convert.ToInt32(levelButtonPosition.Y), button_width, button_height), tappingPosition))
                            {
                                int number = initialNumber_of_page + (NumberOfColumn * i + j + 1);

                                if (actualLevel >= number)
                                {
#if !NS_AMAZON
                                    AudioManager.PlaySound("click");
#endif
                                    GamePlay.levelNumber = number;
                                    screenManager.setCurrentScreen(GamePlay.Instance, false, false);
                                }
                                isTap = false;
                            }
                        }
                    }
                }
                else
                {
                    isTap = false;
                }

            }
        }

        private void Call_Play_Screen( int calculateLevel)
        {
            GamePlay.Instance._list_of_target.Clear();
            GamePlay.Instance.Initialize();

            LevelMatrix.Instance.Level(GamePlay.Instance.valid_levels[calculateLevel - 1]);

            screenManager.tweenManager.killTarget(_tweenObject);
            _tweenObject.Location = new Vector2(0, -500);

            Timeline.createSequence().
                     beginSequence().
                     push(Tween.to(_tweenObject, (int)GamePlay.TweenObjectValues.POSITION_Y, 1.5f)
                     .target(0)
                     .ease(TweenEngine.TweenEquations.easeOutElastic)).
                     end().start(this.screenManager.tweenManager);

        }

        public void onBackKey()
        {
  
            screenManager.setCurrentScreen(MainPage.Instance, false, false);

        }


       
      
    }
}
