/*
 * Plays real levels as the program loads them and checks how each obstacle and goal piece reacts
 * to matches and rockets beside it. A Board helper opens a level, places pieces and taps cells.
 * Set rewrites cells of GamePlay's static piece matrix so that a match covers exactly the chosen
 * cells, and Match adds the tap. Goal reads how many of a target are still needed, and the tests
 * compare it before and after a move. Beside and the bubble search find plain cells next to a
 * piece, so a match can touch it without moving it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Toy_Blast;
using Xunit;

namespace ToyBlast.Tests
{
    /// <summary>
    /// Obstacles and goal pieces, each in the first level that holds it, as the program loads it.
    /// </summary>
    [Collection("Game")]
    public class ObstacleTests
    {
        readonly GameFixture game;
        /// <summary>
        /// Built per test, since xUnit makes a new instance for each one. Its GP is the GamePlay
        /// screen that goals and obstacle lists are read from.
        /// </summary>
        readonly Board board;

        public ObstacleTests(GameFixture game)
        {
            this.game = game;
            board = new Board(game);
        }

        GamePlay GP => board.GP;

        /// <summary>
        /// Row and column steps to the four neighbours. X is the row, and sides[0], one row on, is
        /// the cell below.
        /// </summary>
        static readonly Point[] sides = { new Point(1, 0), new Point(-1, 0), new Point(0, 1), new Point(0, -1) };

        /// <summary>
        /// True when the point lies inside the rows by cols board.
        /// </summary>
        static bool In(Point p) => p.X >= 0 && p.X < GamePlay.rows && p.Y >= 0 && p.Y < GamePlay.cols;

        /// <summary>
        /// A plain coloured block is "Move_Block" followed by exactly one character, its colour
        /// digit. For example, "Move_Block3" has 11 characters, so any longer name that starts the
        /// same way is excluded.
        /// </summary>
        static bool Plain(Point p) => In(p) && GamePlay._matrix[p.X, p.Y].StartsWith("Move_Block") && GamePlay._matrix[p.X, p.Y].Length == 11;

        /// <summary>
        /// Reads an instance field by name through reflection, public or not. It throws if no field
        /// has that name, because GetField then returns null.
        /// </summary>
        static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

        /// <summary>
        /// Returns the remaining count for the target with this index. First throws if the level
        /// has no such target.
        /// </summary>
        int Goal(string index) => game.Get(() => GP._list_of_target.First(t => t.Index == index).Target_count);

        // On the game thread, as in game.Until.
        static int Count(System.Func<int, int, bool> cell)
        {
            // Visits every cell of the board and counts those the predicate accepts.
            int n = 0;
            for (int i = 0; i < GamePlay.rows; i++)
                for (int j = 0; j < GamePlay.cols; j++)
                    if (cell(i, j))
                        n++;
            return n;
        }

        /// <summary>
        /// Counts the cells flagged in the bubble matrix.
        /// </summary>
        static int Bubbles() => Count((i, j) => GamePlay.Instance._Bubble_matrix[i, j]);

        static int Pieces(string name) => Count((i, j) => GamePlay._matrix[i, j] == name);

        /// <summary>
        /// Makes the cells (row, col pairs) one group of the colour, gives the plain pieces around
        /// it another colour, and taps it: exactly these cells are matched.
        /// </summary>
        void Match(int colour, params int[] rc)
        {
            Set(colour, rc);
            // The tap goes on the cell named by the first pair.
            board.Tap(rc[0], rc[1]);
        }

        void Set(int colour, params int[] rc)
        {
            game.Do(() =>
            {
                List<Point> cells = new List<Point>();
                // rc holds row, col pairs, so the loop steps by two and needs an even count.
                for (int k = 0; k < rc.Length; k += 2)
                    cells.Add(new Point(rc[k], rc[k + 1]));
                // Neighbours are painted before the group. A plain neighbour gets colour 2 when
                // the group is colour 1 and colour 1 otherwise, so it can't join the group. For
                // example, colour 3 on (7,6),(7,7) turns their plain neighbours into Move_Block1.
                // Obstacles and other pieces that aren't plain are left as they are.
                foreach (Point p in cells)
                    foreach (Point s in sides)
                        if (!cells.Contains(p + s) && Plain(p + s))
                            GamePlay._matrix[p.X + s.X, p.Y + s.Y] = "Move_Block" + (colour == 1 ? 2 : 1);
                foreach (Point p in cells)
                {
                    GamePlay._matrix[p.X, p.Y] = "Move_Block" + colour;
                    GP._bombMovesMatrix[p.X, p.Y] = -1;
                }
            });
        }

        /// <summary>
        /// Two plain cells beside p, neither below it (so p stays where it is) nor beside another
        /// piece like p's.
        /// </summary>
        int[] Beside(Point p) => game.Get(() =>
        {
            string name = GamePlay._matrix[p.X, p.Y];
            // A candidate is free when it is plain and none of its on-board neighbours other than
            // p itself has p's name. Off-board neighbours never block it.
            bool Free(Point q) => Plain(q) && sides.All(s => q + s == p || !In(q + s) || GamePlay._matrix[q.X + s.X, q.Y + s.Y] != name);
            // Tries the three neighbours of p other than the one below. The second cell may be any
            // free neighbour of the first except p. When nothing fits, the method returns null.
            foreach (Point a in new[] { p + sides[1], p + sides[2], p + sides[3] })
                if (Free(a))
                    foreach (Point s in sides)
                        if (a + s != p && Free(a + s))
                            return new[] { a.X, a.Y, a.X + s.X, a.Y + s.Y };
            return null;
        });

        /// <summary>
        /// Places a piece of the given kind and taps it; the tests use it to fire blast pieces from
        /// a chosen cell.
        /// </summary>
        void Rocket(int r, int c, string kind)
        {
            board.Place(r, c, kind);
            board.Tap(r, c);
        }

        [Fact]
        public void ToasterSendsAToastEachHitAndAColouredOneOnlyForItsColour()
        {
            // Level 82: a plain toaster at (8,1), a coloured one at (8,7).
            board.Open(82);
            string coloured = board[8, 7];
            Assert.Matches("^Fixed_Toaster[1-5]$", coloured);
            // Index 13 is the character after "Fixed_Toaster", so "Fixed_Toaster4" gives colour 4.
            int colour = coloured[13] - '0';
            int toast = Goal("Toast");
            // colour % 5 + 1 always gives a different colour in 1 to 5 (4 gives 5, and 5 gives 1),
            // so this match touches the coloured toaster from above with the wrong colour.
            Match(colour % 5 + 1, 7, 7, 7, 6);
            Assert.Equal(toast, Goal("Toast"));
            Match(colour, 7, 7, 7, 6);
            Assert.Equal(toast - 1, Goal("Toast"));
            // The plain toaster at (8,1) takes any colour, so a wrong-colour match above it still
            // sends toast.
            Match(colour % 5 + 1, 7, 1, 7, 2);
            Assert.Equal(toast - 2, Goal("Toast"));
            Assert.Equal("Fixed_Toaster", board[8, 1]);
            Assert.Equal(coloured, board[8, 7]);
            // Both toasters stay on the board and in the fixed-items list after sending toast.
            Assert.Equal(2, game.Get(() => GP._list_of_fixed_items.Count));
        }

        [Fact]
        public void AnObstacleTakesOneHitAMoveHoweverManyMatchedPiecesTouchIt()
        {
            // The group touches the toaster at (8,1) from the right and from above.
            board.Open(82);
            int toast = Goal("Toast");
            Match(3, 8, 2, 7, 2, 7, 1);
            // Two touching cells, one goal step.
            Assert.Equal(toast - 1, Goal("Toast"));

            // Level 41: the group touches the four-layer brick at (8,7) twice; one layer goes a move.
            board.Open(41);
            // Each move removes one layer; the names listed are the layers left after the first,
            // second and third move.
            foreach (string left in new[] { "Fixed_Brick_Layer_Three", "Fixed_Brick_Layer_Two", "Fixed_Brick_Layer_One" })
            {
                Match(3, 8, 6, 7, 6, 7, 7);
                Assert.Equal(left, board[8, 7]);
            }
            Match(3, 8, 6, 7, 6, 7, 7);
            // After the fourth move the brick is gone, and a movable piece has fallen into its
            // cell.
            Assert.True(board.WasBlank(8, 7));
            Assert.StartsWith("Move_", board[8, 7]);
            // The brick at (8,1) is out of reach of these matches and must still read Layer_Three.
            Assert.Equal("Fixed_Brick_Layer_Three", board[8, 1]);
        }

        [Fact]
        public void LaunchPadLaunchesItsToyOnEveryThirdHit()
        {
            // Level 153: the pad at (4,1).
            board.Open(153);
            int toys = Goal("Move_Toy_Five");
            // (3,1) is directly above the pad at (4,1).
            Match(2, 3, 1, 2, 1);
            Match(2, 3, 1, 2, 1);
            Assert.Equal(toys, Goal("Move_Toy_Five"));
            Match(2, 3, 1, 2, 1);
            // The third hit launches one toy, and the goal falls by one.
            Assert.Equal(toys - 1, Goal("Move_Toy_Five"));
            Assert.Equal("Fixed_LaunchPad_One", board[4, 1]);
            Match(2, 3, 1, 2, 1);
            Match(2, 3, 1, 2, 1);
            // Two further hits are not enough for another launch.
            Assert.Equal(toys - 1, Goal("Move_Toy_Five"));
        }

        [Fact]
        public void FixedPiecesNeverFallAndNothingFallsThroughThem()
        {
            // Level 153: a rocket clears row 5, under the pad (4,1), the locked box (4,4) and the
            // egg carton (4,7). The box falls; the pad and the carton stay, over empty cells.
            board.Open(153);
            Rocket(5, 0, "Move_Horizontal_Blast");
            // A single name seen at (4,1) and at (4,7) shows that those cells never changed during
            // the move.
            Assert.Equal("Fixed_LaunchPad_One", Assert.Single(board.Seen[4, 1]));
            Assert.Equal("Fixed_Carton_One", Assert.Single(board.Seen[4, 7]));
            Assert.True(board.WasBlank(5, 1) && board.WasBlank(5, 7));
            // The locked box was seen at (5,4), so it fell one row into the cleared row.
            Assert.Contains(board.Seen[5, 4], n => n.StartsWith("Move_Fly_Lock"));
            // Only the two cells under the fixed pieces are left Blank; every other cleared cell
            // was refilled.
            Assert.Equal(new[] { new Point(5, 1), new Point(5, 7) }, board.Find("Blank"));
        }

        [Fact]
        public void EggCartonLaysThreeEggsOnTheThirdHitAndTwoMatchesCollectAnEgg()
        {
            // Level 153: the carton at (4,7).
            board.Open(153);
            // (5,7) is right under the carton at (4,7), and the group reaches down to (6,7).
            Match(3, 5, 7, 6, 7);
            Match(3, 5, 7, 6, 7);
            Assert.Empty(board.Find("Move_Easter_Egg"));
            Match(3, 5, 7, 6, 7);
            // The eggs may appear over later frames, so the test waits, within a limit of 120, for
            // all three.
            game.Until(() => Pieces("Move_Easter_Egg") == 3, 120);
            Point egg = board.Find("Move_Easter_Egg")[0];
            int chocolate = Goal("Move_Chocolate_Egg");
            // The first match beside an egg turns it into a chocolate egg, and the second collects
            // it, leaving its cell blank.
            Match(3, Beside(egg));
            Assert.Equal("Move_Chocolate_Egg", board[egg.X, egg.Y]);
            Match(3, Beside(egg));
            Assert.Equal(chocolate - 1, Goal("Move_Chocolate_Egg"));
            Assert.True(board.WasBlank(egg.X, egg.Y));
        }

        [Fact]
        public void CanonLaysThreeAcornsOnTheThirdHitAndAMatchBesideOneCollectsIt()
        {
            // Level 105: the canon at (7,1).
            board.Open(105);
            // (6,1) is right above the canon at (7,1).
            Match(4, 6, 1, 5, 1);
            Match(4, 6, 1, 5, 1);
            Assert.Empty(board.Find("Move_Beach"));
            Match(4, 6, 1, 5, 1);
            game.Until(() => Pieces("Move_Beach") == 3, 120);
            Assert.Equal("Fixed_Canon_One", board[7, 1]);
            int acorns = Goal("Move_Beach");
            Point acorn = board.Find("Move_Beach")[0];
            Match(4, Beside(acorn));
            Assert.Equal(acorns - 1, Goal("Move_Beach"));
            // Only the acorn beside the match is collected; the other two stay on the board.
            Assert.Equal(2, board.Find("Move_Beach").Count);
        }

        [Fact]
        public void WasherBlowsThreeBubblesOnTheThirdHitAndAMatchPopsOne()
        {
            // Level 105: the washer at (7,7).
            board.Open(105);
            // (6,7) is right above the washer at (7,7).
            Match(4, 6, 7, 5, 7);
            Match(4, 6, 7, 5, 7);
            Assert.Equal(0, game.Get(Bubbles));
            Match(4, 6, 7, 5, 7);
            game.Until(() => Bubbles() == 3, 300);
            int bubbles = Goal("Bubble");
            int[] pair = game.Get(() =>
            {
                // Finds a bubbled plain cell with a plain neighbour that has no bubble, and
                // returns the two as a pair, so the match covers exactly one bubble. Plain on the
                // neighbour is checked before the bubble matrix is indexed, so off-board cells are
                // never read.
                for (int i = 0; i < GamePlay.rows; i++)
                    for (int j = 0; j < GamePlay.cols; j++)
                        foreach (Point s in sides)
                            if (GP._Bubble_matrix[i, j] && Plain(new Point(i, j)) && Plain(new Point(i, j) + s) && !GP._Bubble_matrix[i + s.X, j + s.Y])
                                return new[] { i, j, i + s.X, j + s.Y };
                return null;
            });
            Match(4, pair);
            Assert.Equal(bubbles - 1, Goal("Bubble"));
            Assert.Equal(2, game.Get(Bubbles));
        }

        [Fact]
        public void CoinThawsOverThreeHitsThenFliesToItsGoalAndLeavesItsCell()
        {
            // Level 106: a coin in ice at (8,1).
            board.Open(106);
            int coins = Goal("Fixed_Coin_Four");
            Match(5, 7, 1, 6, 1);
            Match(5, 7, 1, 6, 1);
            // After two hits the ice has thawed to Fixed_Coin_One and the goal is unchanged; the
            // third hit sends the coin to its goal.
            Assert.Equal("Fixed_Coin_One", board[8, 1]);
            Assert.Equal(coins, Goal("Fixed_Coin_Four"));
            Match(5, 7, 1, 6, 1);
            Assert.Equal(coins - 1, Goal("Fixed_Coin_Four"));
            Assert.True(board.WasBlank(8, 1));
            Assert.NotEqual("Fixed_Coin_One", board[8, 1]);
            // After the coin leaves, exactly one fixed item remains on the level.
            Assert.Single(game.Get(() => GP._list_of_fixed_items));
        }

        [Fact]
        public void WebSpreadsFromTheIglooEachMoveUnlessIceBreaksAndNothingClearsTheIgloo()
        {
            // Level 125: the igloo at (4,1); a match far from it lets the web grow by one cell.
            board.Open(125);
            Match(1, 0, 7, 0, 8);
            // After one move the list holds two cells, and the second is the new web cell beside
            // the igloo.
            List<Point> ice = game.Get(() => GP._listOfIce.ToList());
            Assert.Equal(2, ice.Count);
            Point web = ice[1];
            Assert.Equal("Fixed_Ice", board[web.X, web.Y]);
            Assert.Contains(web - new Point(4, 1), sides);
            Match(1, 0, 7, 0, 8);
            Assert.Equal(3, game.Get(() => GP._listOfIce.Count));

            // Breaking web stops it spreading that move.
            List<Point> before = game.Get(() => GP._listOfIce.ToList());
            // The third entry is the newest web cell. Breaking it removes it from the list.
            Match(2, Beside(before[2]));
            Assert.True(board.WasBlank(before[2].X, before[2].Y));
            List<Point> after = game.Get(() => GP._listOfIce.ToList());
            Assert.DoesNotContain(before[2], after);
            // Assert.Subset requires the new list to be a subset of the old one, so no new web
            // appeared during that move.
            Assert.Subset(before.ToHashSet(), after.ToHashSet());

            // A match beside the igloo and a rocket through it leave it.
            Match(2, Beside(new Point(4, 1)));
            Rocket(0, 1, "Move_Vertical_Blast");
            // The igloo is the only name seen at (4,1) during the rocket's pass, and it stays in
            // the ice list.
            Assert.Equal("Fixed_Igloo", Assert.Single(board.Seen[4, 1]));
            Assert.Contains(new Point(4, 1), game.Get(() => GP._listOfIce));
        }

        [Fact]
        public void RotorFliesOffOnceAMatchOfEachColourLitItsLeaves()
        {
            // Level 281: a five-leaf rotor at (4,4); a second match of a colour lights nothing.
            board.Open(281);
            int rotors = Goal("Five_Colored_Rotor");
            // After these five matches only four different colours have hit, so the rotor stays;
            // colour 5 then completes it.
            foreach (int colour in new[] { 1, 1, 2, 3, 4 })
                Match(colour, 3, 4, 2, 4);
            Assert.Equal("Fixed_Rotor", board[4, 4]);
            Assert.Equal(rotors, Goal("Five_Colored_Rotor"));
            Match(5, 3, 4, 2, 4);
            Assert.Equal(rotors - 1, Goal("Five_Colored_Rotor"));
            Assert.True(board.WasBlank(4, 4));
            Assert.Empty(game.Get(() => GP._listOfRotor));
        }

        [Fact]
        public void StackerLosesItsTopRingToAMatchOfThatColourOneAMove()
        {
            // Level 165: the stacker on (3,1)-(4,2); rings bottom to top 3, 2, 2.
            board.Open(165);
            game.Do(() =>
            {
                // The ring list is swapped for a known one through reflection. Index 0 is the
                // bottom ring and the last entry is the top.
                List<int> set = Field<List<int>>(GP._listOfStack[0], "rings");
                set.Clear();
                set.AddRange(new[] { 3, 2, 2 });
            });
            // The same list object is read on the game thread, so its Count follows the game's
            // changes.
            List<int> rings = game.Get(() => Field<List<int>>(GP._listOfStack[0], "rings"));
            int tubes = Goal("Tube");
            // Colour 1 is on none of the rings, so nothing comes off.
            Match(1, 2, 1, 2, 2);
            Assert.Equal(3, game.Get(() => rings.Count));
            // Touching two of its cells with two rings of that colour on top still takes one.
            Match(2, 2, 1, 2, 2);
            Assert.Equal(2, game.Get(() => rings.Count));
            Match(2, 2, 1, 2, 2);
            Assert.Equal(1, game.Get(() => rings.Count));
            Assert.Equal(tubes, Goal("Tube"));
            // Colour 3 takes the last ring. The empty stacker then counts toward Tube and clears
            // all four of its cells.
            Match(3, 2, 1, 2, 2);
            Assert.Equal(tubes - 1, Goal("Tube"));
            Assert.True(board.WasBlank(3, 1) && board.WasBlank(3, 2) && board.WasBlank(4, 1) && board.WasBlank(4, 2));
            Assert.Empty(game.Get(() => GP._listOfStack));
            Assert.Empty(board.Find("Fixed_Stack"));
        }

        [Fact]
        public void StatueWearsDownOneStageAMoveAndBreaksOnTheThird()
        {
            // Level 166: the ring on (3,1)-(4,2); each match touches two of its cells.
            board.Open(166);
            int ringGoal = Goal("Ring");
            Match(4, 2, 1, 2, 2);
            Match(4, 2, 1, 2, 2);
            // After two matches the ring still stands, whole, on all four cells.
            Assert.Single(game.Get(() => GP._listOfStatue));
            Assert.Equal(4, board.Find("Fixed_Ring").Count);
            Match(4, 2, 1, 2, 2);
            Assert.Equal(ringGoal - 1, Goal("Ring"));
            Assert.True(board.WasBlank(3, 1) && board.WasBlank(4, 2));
            Assert.Empty(board.Find("Fixed_Ring"));
        }

        [Fact]
        public void CakePlateTakesOneLayerAMoveAndGoesToItsGoalAtSix()
        {
            // Level 221: the plate on (4,3)-(5,4); each match touches two of its cells.
            board.Open(221);
            int cakes = Goal("Bowling_Pin");
            for (int k = 0; k < 5; k++)
                Match(1, 3, 3, 3, 4);
            // The layer count, read through reflection, is five after five matches: one per move.
            Assert.Equal(5, game.Get(() => Field<int>(GP._listOfBowling[0], "cake_layer_count")));
            Assert.Equal(cakes, Goal("Bowling_Pin"));
            Match(1, 3, 3, 3, 4);
            Assert.Equal(cakes - 1, Goal("Bowling_Pin"));
            Assert.Empty(board.Find("Fixed_Bowling"));
            Assert.Empty(game.Get(() => GP._listOfBowling));
        }

        [Fact]
        public void PinPlateLosesAPinToEachMatchOfItsColour()
        {
            // Level 185: a plate of colour 1 pins on (3,1)-(4,2); the match touches (3,1) only.
            board.Open(185);
            int pins = Goal("Colored_Bowling_Pin");
            // Colour 3 differs from the plate's colour 1, so no pin is taken.
            Match(3, 2, 1, 2, 0);
            Assert.Equal(pins, Goal("Colored_Bowling_Pin"));
            // The group is set and tapped directly. The test waits for one projectile stone to
            // appear, then board.Play lets the move finish.
            Set(1, 2, 1, 2, 0);
            Vector2 cell = board.Cell(2, 1);
            game.Tap(cell.X, cell.Y);
            game.Until(() => GP.listOfProjectileStone.Count == 1, 60);
            board.Play();
            Assert.Equal(pins - 1, Goal("Colored_Bowling_Pin"));
            // _listOfPins holds nine pins afterwards.
            Assert.Equal(9, game.Get(() => Field<IList>(GP._listOfBowling[0], "_listOfPins").Count));
        }

        [Fact]
        public void CrabSwapsWithANeighbourEachMoveOnlyABlastClearsItAndACagedOneIsFreedByAHit()
        {
            // Level 126: a crab at (4,1), a caged crab at (4,7); the first match is far from both.
            board.Open(126);
            // Saves the four neighbours of the crab before the move, to check later that it
            // swapped with one of them.
            Dictionary<Point, string> around = game.Get(() => sides.ToDictionary(s => new Point(4, 1) + s, s => GamePlay._matrix[4 + s.X, 1 + s.Y]));
            Match(3, 7, 4, 7, 5);
            Point crab = Assert.Single(board.Find("Move_Crab"));
            Assert.Contains(crab, around.Keys);
            // The crab's old cell now holds what the cell it moved into held.
            Assert.Equal(around[crab], board[4, 1]);
            Assert.Equal("Fixed_Crab", board[4, 7]);

            Match(3, Beside(crab));
            crab = Assert.Single(board.Find("Move_Crab"));
            // A vertical rocket fired from row 0 in the crab's column clears it.
            Rocket(0, crab.Y, "Move_Vertical_Blast");
            Assert.Empty(board.Find("Move_Crab"));

            Match(3, Beside(new Point(4, 7)));
            Assert.Empty(board.Find("Fixed_Crab"));
            // The freed crab sits next to its old cage cell.
            Assert.Contains(Assert.Single(board.Find("Move_Crab")) - new Point(4, 7), sides);
        }

        [Fact]
        public void TeddyDropsIntoItsBoxAfterAMoveAndTheBoxGoesToItsGoal()
        {
            // Level 167: the teddy at (2,4) over its box at (3,4).
            board.Open(167);
            int boxes = Goal("Box_Teddy");
            // The match is far from the teddy; after the move the teddy and its box both leave,
            // and the goal falls by one.
            Match(1, 8, 2, 8, 3);
            Assert.Equal(boxes - 1, Goal("Box_Teddy"));
            Assert.True(board.WasBlank(2, 4) && board.WasBlank(3, 4));
            Assert.Empty(board.Find("Move_Teddy"));
            Assert.Empty(board.Find("Move_Teddy_Box"));
            // No Blank remains, so both cells were refilled.
            Assert.Empty(board.Find("Blank"));
        }

        [Fact]
        public void SoapStandsMatchesAndBlowsThreeBubblesWhenABlastClearsIt()
        {
            // Level 125: soap at (4,7).
            board.Open(125);
            // (3,7) is above the soap. A match there leaves the soap in place and blows no
            // bubbles.
            Match(1, 3, 7, 2, 7);
            Assert.Equal("Move_Soap", board[4, 7]);
            Assert.Equal(0, game.Get(Bubbles));
            Rocket(0, 7, "Move_Vertical_Blast");
            Assert.Empty(board.Find("Move_Soap"));
            game.Until(() => Bubbles() == 3, 300);
        }

        [Fact]
        public void JarsGoToTheirGoalOnlyForAMatchOfTheirColour()
        {
            // Level 141: jars on (3,1)-(3,3) and (3,5)-(3,7); the match touches two of different colours.
            board.Open(141);
            // Picks the first column among 1, 2, 5 and 6 where the cell and the one to its right
            // hold different jars, so a two-cell match above them touches two colours.
            int c = game.Get(() => new[] { 1, 2, 5, 6 }.First(j => GamePlay._matrix[3, j] != GamePlay._matrix[3, j + 1]));
            string jar = board[3, c], other = board[3, c + 1];
            int jars = Goal("Jar");
            // The digit at index 8 of the jar's name is used as the match colour, so only the jar
            // at column c should go.
            Match(jar[8] - '0', 2, c, 2, c + 1);
            Assert.Equal(jars - 1, Goal("Jar"));
            Assert.True(board.WasBlank(3, c));
            Assert.Equal(other, Assert.Single(board.Seen[3, c + 1]));
        }

        [Fact]
        public void ACageBreaksToAnyMatchBesideItAndFreesItsPiece()
        {
            // Level 46: a caged cube at (1,1) between cages at (0,1) and (2,1).
            board.Open(46);
            string cage = board[1, 1], above = board[0, 1], below = board[2, 1];
            // Index 17 of the cage's name is its piece's colour digit. The match uses colour 4, or
            // 5 if that digit is 5, so the match colour always differs from it and the cage must
            // still break.
            Match(cage[17] == '5' ? 4 : 5, 1, 2, 1, 3);
            // The freed piece is a plain block of the caged colour.
            Assert.Equal("Move_Block" + cage[17], board[1, 1]);
            Assert.Equal(above, board[0, 1]);
            Assert.Equal(below, board[2, 1]);
        }
    }
}
