/*
 * Checks special pieces, their pairings and the booster tray on a freshly opened level 2 board,
 * driven through the shared GameFixture. Each test sets cells with Place, acts with Tap or screen
 * taps, and then reads the result back through WasBlank, Seen, Find or the indexer. Booster tests
 * also compare the in-memory counts in MainPage with the rows stored by DatabaseHelperClass. The
 * "Game" collection keeps these tests from running in parallel with the others in that collection.
 */
using System.Linq;
using DBHelper;
using Microsoft.Xna.Framework;
using Shared;
using Toy_Blast;
using Xunit;

namespace ToyBlast.Tests
{
    [Collection("Game")]
    public class SpecialsTests
    {
        readonly GameFixture game;
        readonly Board board;

        public SpecialsTests(GameFixture game)
        {
            this.game = game;
            // xUnit builds a new instance for each test, so every test gets its own Board with
            // level 2 reopened, while the fixture is shared.
            board = new Board(game);
            // Level 2 is a plain 9x9 board.
            board.Open(2);
        }

        /// <summary>
        /// Both ranges are inclusive, and the first index is the row; for example, (4, 4, 0, 8)
        /// checks all nine cells of row 4.
        /// </summary>
        void AssertBlank(int r0, int r1, int c0, int c1)
        {
            for (int i = r0; i <= r1; i++)
            {
                for (int j = c0; j <= c1; j++)
                {
                    Assert.True(board.WasBlank(i, j), "cell " + i + "," + j + " was not cleared");
                }
            }
        }

        [Fact]
        public void HorizontalRocketClearsItsRowOnly()
        {
            board.Place(4, 4, "Move_Horizontal_Blast");
            // Read before the tap, so the last check shows that firing the rocket used exactly one
            // move.
            int moves = game.Get(() => GamePlay.moves);
            board.Tap(4, 4);
            AssertBlank(4, 4, 0, 8);
            // A cell in the next row must survive, which shows the blast stays in row 4.
            Assert.False(board.WasBlank(5, 0));
            Assert.Equal(moves - 1, game.Get(() => GamePlay.moves));
        }

        [Fact]
        public void VerticalRocketClearsItsColumnOnly()
        {
            board.Place(4, 4, "Move_Vertical_Blast");
            board.Tap(4, 4);
            AssertBlank(0, 8, 4, 4);
            Assert.False(board.WasBlank(8, 3));
        }

        [Fact]
        public void BombClearsThreeByThree()
        {
            board.Place(4, 4, "Move_Bomb_Blast");
            board.Tap(4, 4);
            AssertBlank(3, 5, 3, 5);
            Assert.False(board.WasBlank(6, 4));
            Assert.False(board.WasBlank(4, 2));
        }

        [Fact]
        public void ColourCubeClearsEveryPieceOfItsColour()
        {
            board.Place(4, 4, "Move_Color_Blast_2");
            // Captured before the tap, because the cells change once the cube fires.
            var reds = board.Find("Move_Block2");
            Assert.NotEmpty(reds);
            // A piece of another colour in row 8 shows that the cube leaves non-matching colours
            // alone; First throws if the level has none there.
            Point other = board.Find("Move_Block1").Concat(board.Find("Move_Block3")).First(p => p.X == 8);
            board.Tap(4, 4);
            foreach (Point p in reds)
            {
                Assert.True(board.WasBlank(p.X, p.Y));
            }
            Assert.False(board.WasBlank(other.X, other.Y));
        }

        [Fact]
        public void TwoRocketsClearARowAndAColumn()
        {
            board.Place(4, 4, "Move_Horizontal_Blast");
            board.Place(4, 5, "Move_Vertical_Blast");
            // The pair is tapped at (4,4), and the expected column is 4, not the column 5 where
            // the vertical rocket sat.
            board.Tap(4, 4);
            AssertBlank(4, 4, 0, 8);
            AssertBlank(0, 8, 4, 4);
            Assert.False(board.WasBlank(8, 0));
        }

        [Fact]
        public void RocketAndBombClearTheBigCross()
        {
            board.Place(4, 4, "Move_Horizontal_Blast");
            board.Place(4, 5, "Move_Bomb_Blast");
            board.Tap(4, 4);
            // Rows 3 to 5 and columns 3 to 5 are each cleared across the whole board; corner (8,0)
            // lies outside both bands.
            AssertBlank(3, 5, 0, 8);
            AssertBlank(0, 8, 3, 5);
            Assert.False(board.WasBlank(8, 0));
        }

        [Fact]
        public void TwoBombsClearFiveByFive()
        {
            board.Place(4, 4, "Move_Bomb_Blast");
            board.Place(4, 5, "Move_Bomb_Blast");
            board.Tap(4, 4);
            // Two bombs reach two cells from the centre: rows and columns 2 to 6. (8,4) and (4,0)
            // lie just beyond that.
            AssertBlank(2, 6, 2, 6);
            Assert.False(board.WasBlank(8, 4));
            Assert.False(board.WasBlank(4, 0));
        }

        [Fact]
        public void ColourCubeWithARocketTurnsItsColourIntoRockets()
        {
            board.Place(4, 4, "Move_Color_Blast_3");
            board.Place(4, 5, "Move_Horizontal_Blast");
            var cubes = board.Find("Move_Block3");
            board.Tap(4, 4);
            foreach (Point p in cubes)
            {
                // Seen is checked instead of the final piece, so a rocket of either direction that
                // appeared in the cell counts.
                Assert.True(board.Seen[p.X, p.Y].Contains("Move_Horizontal_Blast") || board.Seen[p.X, p.Y].Contains("Move_Vertical_Blast"));
            }
        }

        [Fact]
        public void ColourCubeWithABombTurnsItsColourIntoBombs()
        {
            board.Place(4, 4, "Move_Color_Blast_3");
            board.Place(4, 5, "Move_Bomb_Blast");
            var cubes = board.Find("Move_Block3");
            board.Tap(4, 4);
            foreach (Point p in cubes)
            {
                Assert.Contains("Move_Bomb_Blast", board.Seen[p.X, p.Y]);
            }
        }

        [Fact]
        public void TwoColourCubesClearTheWholeBoard()
        {
            board.Place(4, 4, "Move_Color_Blast_3");
            board.Place(4, 5, "Move_Color_Blast_1");
            board.Tap(4, 4);
            AssertBlank(0, 8, 0, 8);
        }

        [Fact]
        public void BigGroupMakesARocketBombOrCube()
        {
            // A row of five reds makes a rocket; seven a bomb; nine a colour cube.
            foreach ((int size, string made) in new[] { (5, "Rotor"), (7, "Move_Bomb_Blast"), (9, "Move_Color_Blast_2") })
            {
                // Each pass rewrites rows 7 and 8. Row 8 gets size cells of colour 2 followed by
                // colour 1, so size 7 makes columns 0 to 6 red and 7 to 8 colour 1. Row 7
                // alternates colours 3 and 4, so it never joins the red run.
                for (int j = 0; j < 9; j++)
                {
                    board.Place(8, j, j < size ? "Move_Block2" : "Move_Block1");
                    board.Place(7, j, j % 2 == 0 ? "Move_Block3" : "Move_Block4");
                }
                board.Tap(8, 0);
                // The created piece is read from the tapped cell (8,0).
                string piece = board[8, 0];
                Assert.True(made == "Rotor" ? piece == "Move_Horizontal_Blast" || piece == "Move_Vertical_Blast" : piece == made, size + " made " + piece);
            }
        }

        // Booster tray slot p, as GamePlay draws it.
        void Booster(int p)
        {
            // The slot centre is 48 + 77p, so slot 0 is at x 48 and slot 4 at x 356, all at y 675.
            game.Tap(88 + 77 * p - 40, 675);
        }

        void GiveBooster(int p, int count)
        {
            game.Do(() =>
            {
                // The active flag, the in-memory count and the database row are set together, so
                // the later checks start from matching values.
                board.GP.is_power_active[p] = true;
                MainPage._power_count[p] = count;
                MainPage.UpdateDatabaseInfo(p, count, 2, MainPage.TotalCoins);
            });
        }

        void AssertUsedOne(int p)
        {
            // This assumes GiveBooster started at 2, so one use must leave 1 both in memory and in
            // the stored power row.
            Assert.Equal(1, game.Get(() => MainPage._power_count[p]));
            Assert.Equal(1, new DatabaseHelperClass().ReadPowerInfo().First(power => power.PowerId == p).Count);
        }

        [Fact]
        public void HammerClearsOneCell()
        {
            GiveBooster(0, 2);
            int moves = game.Get(() => GamePlay.moves);
            Booster(0);
            board.Tap(4, 4);
            Assert.True(board.WasBlank(4, 4));
            Assert.False(board.WasBlank(5, 4));
            Assert.False(board.WasBlank(4, 3));
            // A hammer tap must not cost a move.
            Assert.Equal(moves, game.Get(() => GamePlay.moves));
            AssertUsedOne(0);
        }

        [Fact]
        public void HammerOnARocketFiresIt()
        {
            GiveBooster(0, 2);
            board.Place(4, 4, "Move_Horizontal_Blast");
            Booster(0);
            board.Tap(4, 4);
            AssertBlank(4, 4, 0, 8);
            Assert.False(board.WasBlank(5, 4));
            AssertUsedOne(0);
        }

        [Fact]
        public void RowBoosterClearsTheRow()
        {
            GiveBooster(1, 2);
            Booster(1);
            board.Tap(4, 4);
            AssertBlank(4, 4, 0, 8);
            Assert.False(board.WasBlank(5, 4));
            AssertUsedOne(1);
        }

        [Fact]
        public void ColumnBoosterClearsTheColumn()
        {
            GiveBooster(2, 2);
            Booster(2);
            board.Tap(4, 4);
            AssertBlank(0, 8, 4, 4);
            Assert.False(board.WasBlank(4, 3));
            AssertUsedOne(2);
        }

        [Fact]
        public void MagicWandClearsTheTappedColour()
        {
            GiveBooster(3, 2);
            string colour = board[4, 4];
            var cells = board.Find(colour);
            Booster(3);
            board.Tap(4, 4);
            foreach (Point p in cells)
            {
                Assert.True(board.WasBlank(p.X, p.Y));
            }
            AssertUsedOne(3);
        }

        [Fact]
        public void SyringeRecoloursTheTappedPiece()
        {
            GiveBooster(4, 2);
            Booster(4);
            Vector2 cell = board.Cell(4, 4);
            game.Tap(cell.X, cell.Y);
            // The piece is read only after the syringe tap has had two frames. The final checks
            // require a different piece that is still a Move_Block.
            game.Frames(2);
            string before = board[4, 4];
            Booster(0);
            board.Play();
            Assert.NotEqual(before, board[4, 4]);
            Assert.StartsWith("Move_Block", board[4, 4]);
            AssertUsedOne(4);
        }

        [Fact]
        public void BoosterAtZeroIsBoughtWithCoinsOnlyWhenThereAreEnough()
        {
            // With a count of zero and 30 coins, tapping the slot is expected to open
            // PowerAddScreen once 90 frames have passed.
            GiveBooster(1, 0);
            game.Do(() => MainPage.TotalCoins = 30);
            Booster(1);
            game.Frames(90);
            Assert.IsType<PowerAddScreen>(game.Get(() => ScreenManager.updateableGameScreen));
            // With 30 coins this tap must leave both the count and the coins unchanged.
            game.Tap(200, 360);
            Assert.Equal(0, game.Get(() => MainPage._power_count[1]));
            Assert.Equal(30, game.Get(() => MainPage.TotalCoins));

            game.Do(() => MainPage.TotalCoins = 120);
            // The same tap with 120 coins buys one booster. It takes PowerAddScreen.price from the
            // coins, stores a count of 1, and returns to the board's GamePlay screen.
            game.Tap(200, 360);
            game.Frames(2);
            Assert.Equal(1, game.Get(() => MainPage._power_count[1]));
            Assert.Equal(120 - PowerAddScreen.price, game.Get(() => MainPage.TotalCoins));
            Assert.Equal(1, new DatabaseHelperClass().ReadPowerInfo().First(power => power.PowerId == 1).Count);
            Assert.Same(board.GP, game.Get(() => ScreenManager.updateableGameScreen));
        }
    }
}
