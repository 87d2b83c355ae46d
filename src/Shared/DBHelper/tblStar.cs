using SQLite;

namespace DBHelper
{
    /// <summary>
    /// Best stars and best score of one level.
    /// </summary>
    public class tblStar
    {
        [PrimaryKey]
        public int Level { get; set; }
        public int Star { get; set; }
        public int Score { get; set; }
    }
}
