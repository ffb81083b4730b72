/*
 * Data-free marker for properties that flags a column as unique.
 */
using System;

namespace Messenger.IDatabaselayer.TypeAttributes
{
    [AttributeUsage(AttributeTargets.Property)]
    public class DbUniqueAttribute : Attribute
    {
        public DbUniqueAttribute()
        {
        }
    }
}
