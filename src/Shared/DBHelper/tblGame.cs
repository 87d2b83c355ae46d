using SQLite;

namespace DBHelper
{
    /// <summary>
    /// The single row of overall progress and settings (0 means on).
    /// </summary>
    public class tblGame
    {
        [PrimaryKey]
        public int Id { get; set; }
        public int LevelNumber { get; set; }
        public int TotalCoins { get; set; }
        public int Effects { get; set; }
        public int Music { get; set; }
        public int Rate { get; set; }
    }
}
