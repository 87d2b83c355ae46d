/*
 * Loads each of levels 1 to 288 in turn into the open board and checks that each gets rows, a goal
 * and moves, and that the board stays the current screen.
 */
using Shared;
using Toy_Blast;
using Xunit;

namespace ToyBlast.Tests
{
    [Collection("Game")]
    public class LevelDataTests
    {
        readonly GameFixture game;

        public LevelDataTests(GameFixture game)
        {
            this.game = game;
        }

        [Fact]
        public void EveryLevelOnTheMapLoadsAndDraws()
        {
            // Opening level 1 first makes the board the current screen, so each later level needs
            // only ReInitialize.
            new Board(game).Open(1);
            for (int level = 1; level <= 288; level++)
            {
                game.Do(() =>
                {
                    GamePlay.levelNumber = level;
                    GamePlay.Instance.ReInitialize();
                });
                // Two frames let the reloaded level update and draw before it is read.
                game.Frames(2);
                Assert.True(game.Get(() => GamePlay.rows) > 0 && GamePlay.Instance._list_of_target.Count > 0 && GamePlay.moves > 0, "level " + level);
                Assert.Same(GamePlay.Instance, game.Get(() => ScreenManager.updateableGameScreen));
            }
        }
    }
}
