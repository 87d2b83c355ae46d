using System;
using System.IO;

namespace Toy_Blast
{
    /// <summary>
    /// Sets up a level from its grid of cell codes (Levels.txt): board size, moves, goals,
    /// colours and the per-level values, and clears the per-cell state of the level before.
    /// </summary>
    class LevelMatrix
    {
        private static LevelMatrix instance;

        public static LevelMatrix Instance
        {
            get
            {
                if (instance == null)
                    instance = new LevelMatrix();
                return instance;
            }
        }

        /// <summary>
        /// Reads the level's grid from Levels.txt (the format GamePlay.ReadLevel reads) and sets
        /// the level up from it.
        /// </summary>
        public void Level(int id)
        {
            using (StreamReader reader = new StreamReader(Shared.Activity1._instance.Assets.Open("Levels.txt")))
            {
                string data;
                while (!string.IsNullOrEmpty(data = reader.ReadLine()))
                {
                    string[] rows = data.Split('~');
                    if (Convert.ToInt32(rows[0]) != id)
                        continue;
                    int[,] grid = new int[rows.Length - 1, rows[1].Split(',').Length];
                    for (int i = 1; i < rows.Length; i++)
                    {
                        string[] cells = rows[i].Split(',');
                        for (int j = 0; j < cells.Length && rows[i] != ""; j++)
                            grid[i - 1, j] = Convert.ToInt32(cells[j]);
                    }
                    Level(id, grid);
                    return;
                }
            }
        }

        /// <summary>
        /// Moves, goals and colours have no table, so they follow from the grid by one rule:
        /// - colours: 1..4 when the board has fewer than 50 playable cells (code 99 is a hole),
        ///   else 1..5; a rotor has one leaf per colour;
        /// - goals, in this order, at most 4: every toy kind, beach balls (canons lay them), pig
        ///   banks, jars, caged butterflies, lamps, rings, cakes, toasters, launch pads, bubbles and
        ///   what makes them, eggs and egg cartons, coins, stackers, teddies, rotors (1 each) and pin
        ///   plates (10 pins each) on the board, counted; ice when no igloo keeps it growing. With
        ///   fewer than two such goals, colour goals (colour 1, then 2) of playable / 4 cubes,
        ///   rounded down to 5s (at least 5);
        /// - moves: 5 + playable / 8 + half of all goal items, a toy counting one item a row;
        /// - timer bombs count down from moves / 2, stackers have 3 rings.
        /// </summary>
        public void Level(int id, int[,] grid)
        {
            GamePlay gp = GamePlay.Instance;
            GamePlay.rows = grid.GetLength(0);
            GamePlay.cols = grid.GetLength(1);
            int playable = 0;
            int[] found = new int[Goals.Length];
            bool igloo = false;
            for (int i = 0; i < 10; i++)
            {
                for (int j = 0; j < 9; j++)
                {
                    gp._bombMovesMatrix[i, j] = -1;
                    gp._Bubble_matrix[i, j] = false;
                    gp._ufo_matrix[i, j] = false;
                    gp._is_toy_matrix[i, j] = false;
                    if (i >= GamePlay.rows || j >= GamePlay.cols)
                        continue;
                    int code = grid[i, j];
                    GamePlay.virtualMatrix[i, j] = code;
                    if (code != 99)
                        playable++;
                    if (code == 179)
                        igloo = true;
                    for (int g = 0; g < Goals.Length; g++)
                        if (Array.IndexOf(Codes[g], code) >= 0)
                            found[g] += Goals[g] == "Colored_Bowling_Pin" ? 10 : 1;
                }
            }

            gp._list_of_target.Clear();
            gp._initial_indexes.Clear();
            gp._random_indexes.Clear();
            int colours = playable < 50 ? 4 : 5;
            for (int c = 1; c <= colours; c++)
            {
                gp._initial_indexes.Add(c);
                gp.AddIndex_to_list(c);
            }

            int total = 0;
            for (int g = 0; g < Goals.Length && gp._list_of_target.Count < 4; g++)
            {
                if (found[g] > 0 && (Goals[g] != "Fixed_Ice" || !igloo))
                {
                    // A rotor's goal is named for its number of leaves, one per colour.
                    string goal = Goals[g] == "Colored_Rotor" ? (colours == 4 ? "Four_" : "Five_") + Goals[g] : Goals[g];
                    gp._list_of_target.Add(new Target(goal, found[g]));
                    total += g < 4 ? found[g] * GamePlay.rows : found[g];
                }
            }
            int cubes = Math.Max(5, playable / 4 / 5 * 5);
            for (int c = 1; gp._list_of_target.Count < 2; c++)
            {
                gp._list_of_target.Add(new Target("Move_Block" + c, cubes));
                total += cubes;
            }

            GamePlay.moves = 5 + playable / 8 + total / 2;
            gp._bombMovesCount = GamePlay.moves / 2;
            GamePlay.rotor_leaf = colours;
            GamePlay.stack_ring_count = 3;
            gp.worldNumber = (GamePlay.levelNumber - 1) / 48 + 1;
        }

        private static readonly string[] Goals = { "Move_Toy_One", "Move_Toy_Two", "Move_Toy_Three", "Move_Toy_Four", "Move_Beach", "Move_Pig_Bank",
            "Jar", "ButterFly", "Move_Ufo_Two", "Ring", "Bowling_Pin", "Colored_Bowling_Pin", "Toast", "Move_Toy_Five", "Bubble",
            "Move_Chocolate_Egg", "Fixed_Coin_Four", "Tube", "Box_Teddy", "Colored_Rotor", "Fixed_Ice" };

        private static readonly int[][] Codes =
        {
            new[] { 8, 80, 508 }, new[] { 18, 180, 518 }, new[] { 28, 280, 528 }, new[] { 38, 380, 538 }, new[] { 7, 17, 507, 209 },
            new[] { 57, 557, 570, 47, 547, 470 },
            new[] { 81, 82, 83, 84, 85, 86, 581, 582, 583, 584, 585, 586, 810, 820, 830, 840, 850, 860 },
            new[] { 91, 92, 93, 94, 95, 96, 910, 920, 930, 940, 950, 960 },
            new[] { 97, 970 }, new[] { 729 }, new[] { 89 }, new[] { 309, 319, 329, 339, 349, 359 },
            new[] { 189, 419, 429, 439, 449, 459, 469 }, new[] { 749 }, new[] { 10, 11, 12, 13, 14, 15, 16, 239, 107 }, new[] { 77, 409 },
            new[] { 709, 7090 }, new[] { 479 }, new[] { 187, 1870 }, new[] { 69, 690 }, new[] { 79, 790, 579 }
        };
    }
}
