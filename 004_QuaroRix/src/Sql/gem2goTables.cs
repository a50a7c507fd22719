/*
 * Stores one row of a table-version list keyed by TableName; setting TableType also copies the
 * type's simple Name into TableName, and SQLite ignores TableType itself.
 */
#nullable disable

using System;
using SQLite;

namespace QuaroRix.Sql
{
    class gem2goTables
    {
        private Type _TableType;
        [PrimaryKey]
        public string TableName { get; set; }
        public int TableVersion { get; set; }
        [Ignore]
        public Type TableType
        {
            get => _TableType;
            set
            {
                _TableType = value;
                TableName = value.Name;
            }
        }
    }
}
