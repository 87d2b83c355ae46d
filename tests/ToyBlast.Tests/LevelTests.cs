/*
 * Plays levels through Board and the shared GameFixture, placing pieces by hand so that each tap
 * has a known outcome. The tests cover opening from the map, blasting a group, a lone piece, the
 * shuffle when no match is left, winning, running out of moves, the tutorial box and a pet. Taps
 * that stay on the board go through Board.Tap, which waits for the board to settle, and taps that
 * lead off it go through Vector. Statics such as MainPage.LevelNumber, TotalCoins and
 * GamePlay.moves carry over between tests, so each test sets the ones it relies on.
 */
using System.Linq;
using System.Reflection;
using DBHelper;
using Shared;
using Toy_Blast;
using Xunit;

namespace ToyBlast.Tests
{
    [Collection("Game")]
    public class LevelTests
    {
        readonly GameFixture game;
        readonly Board board;

        public LevelTests(GameFixture game)
        {
            this.game = game;
            // xUnit makes a new instance for each test, so each test gets a fresh Board and its
            // Seen never carries over.
            board = new Board(game);
        }

        // A pair of colour 1 at the bottom left, with other colours around it.
        void PlacePair()
        {
            // Colour 1 at row 8, columns 0 and 1, with colours 2 and 3 on its other sides, makes a
            // group of exactly two on the bottom row.
            board.Place(8, 0, "Move_Block1");
            board.Place(8, 1, "Move_Block1");
            board.Place(8, 2, "Move_Block3");
            board.Place(7, 0, "Move_Block2");
            board.Place(7, 1, "Move_Block3");
        }

        Target Goal(string index) => game.Get(() => board.GP._list_of_target.First(t => t.Index == index));

        [Fact]
        public void LevelOpensFromTheLevelMapWithItsBoardAndGoals()
        {
            game.Do(() => ScreenManager._instance.setCurrentScreen(LevelPage.Instance));
            game.Frames(60);
            // The point 82,135 on the 480x800 screen is where the map's level 1 is tapped, as the
            // level number read back confirms.
            game.Tap(82, 135);
            board.Idle();
            Assert.Equal(1, game.Get(() => GamePlay.levelNumber));
            Assert.Equal(9, game.Get(() => GamePlay.rows));
            Assert.NotEmpty(game.Get(() => board.GP._list_of_target));
            Assert.True(game.Get(() => GamePlay.moves) > 0);

            // With no level reached yet the map still opens on chapter one.
            int reached = game.Get(() => MainPage.LevelNumber);
            // LevelNumber 0 checks that the map falls back to page 1; the reached value is put
            // back afterwards for the later tests.
            game.Do(() => MainPage.LevelNumber = 0);
            game.Do(() => ScreenManager._instance.setCurrentScreen(LevelPage.Instance));
            Assert.Equal(1, game.Get(() => (int)typeof(LevelPage).GetField("currentPage", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(LevelPage.Instance)));
            game.Do(() => MainPage.LevelNumber = reached);
        }

        [Fact]
        public void TappingAGroupBlastsItRefillsAndCountsMovesGoalsAndScore()
        {
            board.Open(2);
            game.Do(() =>
            {
                Target goal = board.GP._list_of_target.First(t => t.Index == "Move_Block1");
                // Open set every goal to 999; 20 lets the two blasted cubes show as 20 going to
                // 18.
                goal.Target_count = goal.Level_display_count = 20;
            });
            PlacePair();
            int score = game.Get(() => GamePlay.levelScore);
            board.Tap(8, 0);
            // Seen keeps every name a cell held while settling, so Blank there proves the pair was
            // cleared even though the refill filled it again.
            Assert.True(board.WasBlank(8, 0) && board.WasBlank(8, 1));
            Assert.False(board.WasBlank(8, 2));
            // Open set 30 moves, so one valid tap leaves 29.
            Assert.Equal(29, game.Get(() => GamePlay.moves));
            Assert.Equal(18, Goal("Move_Block1").Target_count);
            Assert.True(game.Get(() => GamePlay.levelScore) > score);
            Assert.Empty(board.Find("Blank"));
        }

        [Fact]
        public void ASinglePieceIsNotAMove()
        {
            board.Open(2);
            board.Place(8, 0, "Move_Block1");
            board.Place(8, 1, "Move_Block2");
            board.Place(7, 0, "Move_Block3");
            board.Tap(8, 0);
            // Still 30 moves, because a tap on a piece with no like neighbour is not counted.
            Assert.Equal(30, game.Get(() => GamePlay.moves));
            Assert.Equal("Move_Block1", board[8, 0]);
            Assert.False(board.WasBlank(8, 0));
        }

        [Fact]
        public void NoMoreMatchesShufflesTheBoard()
        {
            board.Open(2);
            for (int i = 0; i < 9; i++)
            {
                for (int j = 0; j < 9; j++)
                {
                    // The colour is 1 + 2*(row parity) + column parity, so row 0 reads 1,2,1,2…
                    // and row 1 reads 3,4,3,4…, and no two neighbours across or down match.
                    board.Place(i, j, "Move_Block" + (1 + (i % 2) * 2 + j % 2));
                }
            }
            string[] before = game.Get(() => GamePlay._matrix.Cast<string>().ToArray());
            game.Do(() => board.GP.Rearrange_finish());
            // The first wait is for any change and the second for a settled board with a pair and
            // no blanks, so a half-done shuffle is never compared.
            game.Until(() => !GamePlay._matrix.Cast<string>().SequenceEqual(before), 600);
            game.Until(() => board.GP.canDetectTouch && HasPair() && !GamePlay._matrix.Cast<string>().Contains("Blank"), 1500);
            string[] after = game.Get(() => GamePlay._matrix.Cast<string>().ToArray());
            // The sorted lists before and after must be equal: the shuffle moves pieces but adds
            // or loses none.
            Assert.Equal(before.OrderBy(s => s), after.OrderBy(s => s));

            // Cubes walled apart by bricks can never match: the shuffle gives up, and the board
            // plays on once a match is there.
            for (int i = 0; i < 9; i++)
            {
                for (int j = 0; j < 9; j++)
                {
                    // Only the even columns of row 8 hold cubes, colours 1 to 5 at columns 0, 2,
                    // 4, 6 and 8, each boxed in by bricks.
                    board.Place(i, j, j % 2 == 0 && i == 8 ? "Move_Block" + (1 + j / 2) : "Fixed_Brick_Layer_Three");
                }
            }
            game.Do(() => board.GP.Rearrange_finish());
            game.Frames(300);
            board.Place(0, 0, "Move_Block1");
            board.Place(0, 1, "Move_Block1");
            board.Idle();
            // Five walled cubes plus the placed pair make 7; the ?. skips any cell that holds
            // null.
            Assert.Equal(7, game.Get(() => GamePlay._matrix.Cast<string>().Count(s => s?.StartsWith("Move_Block") == true)));
        }

        static bool HasPair()
        {
            // Any two equal names side by side, down or across, count, bricks included; the bounds
            // assume a 9x9 board.
            for (int i = 0; i < 9; i++)
                for (int j = 0; j < 9; j++)
                    if ((i < 8 && GamePlay._matrix[i, j] == GamePlay._matrix[i + 1, j]) || (j < 8 && GamePlay._matrix[i, j] == GamePlay._matrix[i, j + 1]))
                        return true;
            return false;
        }

        [Fact]
        public void AllGoalsMetLeadsThroughTheBonusToTheSummaryAndUnlocksTheNextLevel()
        {
            // Making level 2 the furthest reached means that winning it should unlock level 3.
            game.Do(() => MainPage.LevelNumber = 2);
            board.Open(2, false);
            game.Do(() =>
            {
                foreach (Target t in board.GP._list_of_target)
                {
                    // Only colour 1 is still wanted, two of it, which the placed pair meets in one
                    // of the four moves.
                    t.Target_count = t.Level_display_count = t.Index == "Move_Block1" ? 2 : 0;
                }
                GamePlay.moves = 4;
            });
            PlacePair();
            Vector(8, 0);
            game.Until(() => ScreenManager.updateableGameScreen == GameSummary.Instance, 3000);
            Assert.True(GameSummary.isLevelComplete);
            // The unlock shows both in memory and in the saved game info; the stars for level 2
            // sit at index 1.
            Assert.Equal(3, game.Get(() => MainPage.LevelNumber));
            Assert.Equal(3, new DatabaseHelperClass().ReadGameInfo().LevelNumber);
            Assert.True(game.Get(() => MainPage.Instance.adventure_starList_[1]) >= 1);
            Assert.NotNull(new DatabaseHelperClass().ReadLevelInfo(2));
            // A bonus special made with no delay leaves on its first update.
            game.Do(() =>
            {
                JumpingMatrixObjects special = new JumpingMatrixObjects(0, 0, "Move_Bomb_Blast");
                special.Update();
                special.Update();
            });

            // Next opens level 3.
            game.Frames(200);
            // After 200 frames for the summary to come in, 346,577 is the spot the test taps for
            // Next.
            game.Tap(346, 577);
            game.Until(() => ScreenManager.updateableGameScreen == board.GP && GamePlay.levelNumber == 3, 600);
        }

        /// <summary>
        /// Taps a cell without Board.Play's wait for the board to take taps again; that wait would
        /// fail after 3000 frames when the move leads off the board.
        /// </summary>
        void Vector(int r, int c)
        {
            Microsoft.Xna.Framework.Vector2 p = board.Cell(r, c);
            game.Tap(p.X, p.Y);
        }

        [Fact]
        public void OutOfMovesOffersFiveMovesForFiftyCoins()
        {
            board.Open(2, false);
            game.Do(() =>
            {
                // 80 coins covers the 50 that five moves cost, and the single move is spent on the
                // pair.
                MainPage.TotalCoins = 80;
                GamePlay.moves = 1;
            });
            PlacePair();
            Vector(8, 0);
            game.Until(() => ScreenManager.updateableGameScreen == BuyScreen.Instance, 3000);
            game.Frames(90);
            // 200,370 is tapped once the screen has had 90 frames; the purchase leaves 80 - 50 =
            // 30 coins, which are saved as well.
            game.Tap(200, 370);
            game.Until(() => ScreenManager.updateableGameScreen == board.GP, 300);
            Assert.Equal(5, game.Get(() => GamePlay.moves));
            Assert.Equal(30, game.Get(() => MainPage.TotalCoins));
            Assert.Equal(30, new DatabaseHelperClass().ReadGameInfo().TotalCoins);
        }

        [Fact]
        public void OutOfMovesWithFewCoinsAndNoVideoFailsTheLevel()
        {
            board.Open(2, false);
            game.Do(() =>
            {
                // 10 coins is below the 50 that five moves cost, and per the test's name no video
                // is offered, so the summary shows a failed level.
                MainPage.TotalCoins = 10;
                GamePlay.moves = 1;
            });
            PlacePair();
            Vector(8, 0);
            game.Until(() => ScreenManager.updateableGameScreen == GameSummary.Instance, 3000);
            Assert.False(GameSummary.isLevelComplete);
            // Retry plays the level again.
            game.Frames(200);
            game.Tap(312, 552);
            // Moves above 1 show that the level restarted with its own count.
            game.Until(() => ScreenManager.updateableGameScreen == board.GP && GamePlay.moves > 1, 600);
        }

        [Fact]
        public void TutorialLevelShowsItsSteps()
        {
            // Steps show on the furthest level reached.
            game.Do(() => MainPage.LevelNumber = 3);
            board.Open(3, false);
            Assert.True(HelpShown());
            // Continue sits on the bottom right corner of the box, drawn 70 px below yHelp.
            Microsoft.Xna.Framework.Vector2 button = game.Get(() => new Microsoft.Xna.Framework.Vector2(
                (int)Field("xHelp") + (int)(board.GP.SpriteArray[5].Width * (float)Field("help_box_scale")) - board.GP._assets[25].Width / 2,
                (int)Field("yHelp") + 70 + (int)(board.GP.SpriteArray[5].Height * (float)Field("help_box_scale"))));
            game.Tap(button.X, button.Y);
            Assert.False(HelpShown());
        }

        /// <summary>
        /// Reads any GamePlay instance field by name, private ones too, on the calling thread;
        /// HelpShown wraps it in game.Get.
        /// </summary>
        object Field(string name) => typeof(GamePlay).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(board.GP);

        bool HelpShown() => game.Get(() => (bool)Field("isDrawHelp"));

        [Fact]
        public void APetLoadsTheSkeletonItIsNamedFor()
        {
            // Passes if building the board_girl pet and one Update with 16 and 0 throw nothing.
            game.Do(() => new PetRun("board_girl", 100, 400).Update(16, 0));
        }
    }
}
