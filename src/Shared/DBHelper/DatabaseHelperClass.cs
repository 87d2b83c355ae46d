/*
 * Persists progress in a SQLite file through sqlite-net. Each method opens its own connection from
 * DbPath, does one read or write, and disposes it, so no connection is shared between calls.
 * CreateDatabase must run before the reads, since ReadGameInfo returns null until it has inserted
 * row 1. Every write to tblGame addresses that one row with Id = 1, and an UPDATE on a missing row
 * changes nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SQLite;

namespace DBHelper
{
    /// <summary>
    /// The saved progress: levels (tblStar), boosters (tblPower) and the overall row (tblGame).
    /// The file lives in the user's local data folder; TOYBLAST_DATA names another folder.
    /// </summary>
    public class DatabaseHelperClass
    {
        const int StartCoins = 100;
        const int PowerRows = 6;

        /// <summary>
        /// Each read creates the folder when it is missing, and does nothing when it exists, so a
        /// fresh install still gets a writable path.
        /// </summary>
        public static string DbPath
        {
            get
            {
                // When the variable is missing or empty, the path falls back to the local
                // application data folder.
                string folder = Environment.GetEnvironmentVariable("TOYBLAST_DATA");
                if (string.IsNullOrEmpty(folder))
                {
                    folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ToyBlast");
                }
                Directory.CreateDirectory(folder);
                return Path.Combine(folder, "game.db");
            }
        }

        SQLiteConnection Open()
        {
            return new SQLiteConnection(DbPath);
        }

        /// <summary>
        /// Creates the tables when missing and seeds the first level, the starting coins and the
        /// booster rows.
        /// </summary>
        public void CreateDatabase()
        {
            using (SQLiteConnection db = Open())
            {
                db.CreateTable<tblStar>();
                db.CreateTable<tblPower>();
                db.CreateTable<tblGame>();
                // Find returns null for a missing key, so rows that already exist, with the coins
                // already earned, are left as they are on every later start.
                if (db.Find<tblGame>(1) == null)
                {
                    db.Insert(new tblGame { Id = 1, LevelNumber = 1, TotalCoins = StartCoins });
                }
                // Seeds PowerId 0 to 5: one row per booster plus the row kept for the coin total.
                // Each new row starts with Count and IsActive at 0.
                for (int i = 0; i < PowerRows; i++)
                {
                    if (db.Find<tblPower>(i) == null)
                    {
                        db.Insert(new tblPower { PowerId = i });
                    }
                }
            }
        }

        public tblGame ReadGameInfo()
        {
            using (SQLiteConnection db = Open())
            {
                return db.Find<tblGame>(1);
            }
        }

        public List<tblPower> ReadPowerInfo()
        {
            using (SQLiteConnection db = Open())
            {
                return db.Table<tblPower>().ToList();
            }
        }

        public List<tblStar> ReadAllLevelInfo()
        {
            using (SQLiteConnection db = Open())
            {
                return db.Table<tblStar>().ToList();
            }
        }

        /// <summary>
        /// The level's row, or null when it was never completed.
        /// </summary>
        public tblStar ReadLevelInfo(int levelNumber)
        {
            using (SQLiteConnection db = Open())
            {
                return db.Find<tblStar>(levelNumber);
            }
        }

        /// <summary>
        /// InsertOrReplace overwrites the whole row keyed on Level, so the caller must pass the
        /// best stars and score, as MainPage.storeCoinForLevel does.
        /// </summary>
        public void UpdateLevelInfo(int levelNumber, int star, int score)
        {
            using (SQLiteConnection db = Open())
            {
                db.InsertOrReplace(new tblStar { Level = levelNumber, Star = star, Score = score });
            }
        }

        /// <summary>
        /// Column 2 is the count (saved together with the coin total), column 4 the active flag.
        /// </summary>
        public void UpdatePowerInfo(int powerId, int column, string value, string coins)
        {
            using (SQLiteConnection db = Open())
            {
                // Any column other than 2 or 4 writes nothing. The values arrive as strings and go
                // through Convert.ToInt32, so a non-numeric one throws FormatException.
                switch (column)
                {
                    case 2:
                        db.Execute("UPDATE tblPower SET Count = ? WHERE PowerId = ?", Convert.ToInt32(value), powerId);
                        db.Execute("UPDATE tblGame SET TotalCoins = ? WHERE Id = 1", Convert.ToInt32(coins));
                        break;
                    case 4:
                        db.Execute("UPDATE tblPower SET IsActive = ? WHERE PowerId = ?", Convert.ToInt32(value), powerId);
                        break;
                }
            }
        }

        public void UpdateCoins(int coins)
        {
            using (SQLiteConnection db = Open())
            {
                db.Execute("UPDATE tblGame SET TotalCoins = ? WHERE Id = 1", coins);
            }
        }

        public void UpdateLevelAndCoins(int levelNumber, int coins)
        {
            using (SQLiteConnection db = Open())
            {
                db.Execute("UPDATE tblGame SET LevelNumber = ?, TotalCoins = ? WHERE Id = 1", levelNumber, coins);
            }
        }

        public void UpdateSettings(int effects, int music, int rate)
        {
            using (SQLiteConnection db = Open())
            {
                db.Execute("UPDATE tblGame SET Effects = ?, Music = ?, Rate = ? WHERE Id = 1", effects, music, rate);
            }
        }
    }
}
