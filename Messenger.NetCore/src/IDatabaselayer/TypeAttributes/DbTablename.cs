using System;

namespace Messenger.IDatabaselayer.TypeAttributes
{
    /// <summary>
    /// Class-level name attribute. The entities shown use the standard Table attribute instead.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class DbTablename : Attribute
    {
        /// <summary>
        /// The table name or the column name
        /// </summary>
        public string Name { get; private set; }

        public DbTablename(string name)
        {
            Name = name;
        }
    }
}
