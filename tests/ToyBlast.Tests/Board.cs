using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Shared;
using Toy_Blast;

namespace ToyBlast.Tests
{
    /// <summary>
    /// Opens levels and plays them through the fixture, remembering every name each cell held
    /// while the board settled.
    /// </summary>
    class Board
    {
        readonly GameFixture game;
        public HashSet<string>[,] Seen;

        public Board(GameFixture game)
        {
            this.game = game;
        }

        public GamePlay GP => GamePlay.Instance;

        /// <summary>Opens a level as the level map does, and waits until the board takes taps.</summary>
        public void Open(int level, bool endless = true)
        {
            game.Do(() =>
            {
                // The level map is loaded first, as a player always passes it.
                ScreenManager._instance.setCurrentScreen(LevelPage.Instance);
                game.Game.RunOneFrame();
                GamePlay.levelNumber = level;
                ScreenManager._instance.setCurrentScreen(GamePlay.Instance, false, false);
            });
            Idle();
            if (endless)
            {
                // Goals and moves that the test's own taps can't use up.
                game.Do(() =>
                {
                    foreach (Target target in GP._list_of_target)
                    {
                        target.Target_count = 999;
                        target.Level_display_count = 999;
                    }
                    GamePlay.moves = 30;
                });
            }
        }

        public void Idle()
        {
            game.Until(() => GP.canDetectTouch && ScreenManager.updateableGameScreen == GP, 3000);
        }

        public void Place(int r, int c, string name)
        {
            game.Do(() =>
            {
                GamePlay._matrix[r, c] = name;
                GP._bombMovesMatrix[r, c] = -1;
            });
        }

        public string this[int r, int c] => game.Get(() => GamePlay._matrix[r, c]);

        public Vector2 Cell(int r, int c)
        {
            return game.Get(() => new Vector2(GamePlay.leftGap + c * GamePlay.imageWidth + GamePlay.imageWidth / 2, GamePlay.upperGap + r * GamePlay.imageHeight + GamePlay.imageHeight / 2));
        }

        /// <summary>Taps a cell, then runs frames until the board takes taps again.</summary>
        public void Tap(int r, int c)
        {
            Vector2 p = Cell(r, c);
            game.Tap(p.X, p.Y);
            Play();
        }

        public void Play()
        {
            Seen = null;
            game.Until(() =>
            {
                if (Seen == null)
                {
                    Seen = new HashSet<string>[GamePlay.rows, GamePlay.cols];
                }
                for (int i = 0; i < GamePlay.rows; i++)
                {
                    for (int j = 0; j < GamePlay.cols; j++)
                    {
                        (Seen[i, j] ??= new HashSet<string>()).Add(GamePlay._matrix[i, j]);
                    }
                }
                return GP.canDetectTouch && ScreenManager.updateableGameScreen == GP;
            }, 3000);
        }

        public bool WasBlank(int r, int c) => Seen[r, c].Contains("Blank");

        /// <summary>The cells holding a piece of the given name now.</summary>
        public List<Point> Find(string name)
        {
            return game.Get(() =>
            {
                List<Point> cells = new List<Point>();
                for (int i = 0; i < GamePlay.rows; i++)
                {
                    for (int j = 0; j < GamePlay.cols; j++)
                    {
                        if (GamePlay._matrix[i, j] == name)
                        {
                            cells.Add(new Point(i, j));
                        }
                    }
                }
                return cells;
            });
        }
    }
}
