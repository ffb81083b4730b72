/*
 * Data-free marker for properties that flags the primary key column; every entity here pairs it
 * with Key.
 */
using System;

namespace Messenger.IDatabaselayer.TypeAttributes
{
    [AttributeUsage(AttributeTargets.Property)]
    public class DbPrimaryKeyAttribute : Attribute
    {
        public DbPrimaryKeyAttribute()
        {
        }
    }
}
