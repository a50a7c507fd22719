using SQLite;

namespace QuaroRix.Sql
{
    /// <summary>UserBonus</summary>
    public class userBonus
    {
        /// <inheritdoc/>
        [PrimaryKey, AutoIncrement]
        public int id { get; set; }

        /// <inheritdoc/>
        [Indexed]
        public int Gnr { get; set; }

        /// <inheritdoc/>
        public int BenutzerOnr { get; set; }

        /// <inheritdoc/>
        public decimal Punkte { get; set; }
    }
}
