using System;

namespace Messenger.IDatabaselayer.TypeAttributes
{
    /// <summary>
    /// Describes one column's database type and flags. All values are fixed by the constructor and
    /// read-only afterwards.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DbTypeAttribute : Attribute
    {
        /// <summary>
        /// The database type like INT, VARCHAR(100), DATETIME
        /// </summary>
        public string DbType { get; private set; }

        /// <summary>
        /// The table name or the column name
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Is this type the primary key
        /// </summary>
        public bool IsPrimaryKey { get; private set; }

        /// <summary>
        /// Is the column configured for autoincrement
        /// </summary>
        public bool IsAutoIncrement { get; private set; }

        /// <summary>
        /// Is the the column configured for not null or is it allowed to be null
        /// </summary>
        public bool IsNullable { get; private set; }

        /// <summary>
        /// Only dbType is required. Name stays null and every flag defaults to false, so a column
        /// is non-nullable unless asked.
        /// </summary>
        public DbTypeAttribute(string dbType, string name = null, bool isPrimaryKey = false, bool isAutoIncrement = false, bool isNullable = false)
        {
            DbType = dbType;
            Name = name;
            IsPrimaryKey = isPrimaryKey;
            IsAutoIncrement = isAutoIncrement;
            IsNullable = isNullable;
        }
    }
}
