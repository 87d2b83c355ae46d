using SQLite;

namespace DBHelper
{
    /// <summary>
    /// A booster: rows 0-4 are the boosters, row 5 keeps the coin total as its count.
    /// </summary>
    public class tblPower
    {
        [PrimaryKey]
        public int PowerId { get; set; }
        public int Count { get; set; }
        public int IsActive { get; set; }
    }
}
