using System;
using SQLite;

namespace QuaroRix.Sql
{
    /// <summary>User BenutzerSession gegen die ID-Pflicht bei der Anmeldung abfz zu fragen.</summary>
    public class userLoging
    {
        /// <inheritdoc/>
        [PrimaryKey, AutoIncrement]
        public int id { get; set; }

        /// <inheritdoc/>
        [Indexed]
        public int Gnr { get; set; }

        /// <inheritdoc/>
        public string SessionId { get; set; }

        /// <inheritdoc/>
        public string UserName { get; set; }

        /// <inheritdoc/>
        public DateTime LastLoggedIn { get; set; }

        /// <inheritdoc/>
        public int BenutzerOnr { get; set; }

        /// <inheritdoc/>
        public int BonusStatusTypId { get; set; }

        /// <inheritdoc/>
        public bool IsValidToEditBonussystem { get; set; }

    }
}
