using System;

namespace Messenger.IDatabaselayer.TypeAttributes
{
    /// <summary>
    /// Applies only to properties, and Name is set once in the constructor.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DbColumnName : Attribute
    {
        /// <summary>
        /// The table name or the column name
        /// </summary>
        public string Name { get; private set; }

        public DbColumnName(string name)
        {
            Name = name;
        }
    }
}
