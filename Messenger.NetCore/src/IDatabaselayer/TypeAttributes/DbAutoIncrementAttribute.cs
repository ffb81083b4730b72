/*
 * Marker attribute for properties only that flags a column as auto-incrementing and carries no
 * data.
 */
using System;

namespace Messenger.IDatabaselayer.TypeAttributes
{
    [AttributeUsage(AttributeTargets.Property)]
    public class DbAutoIncrementAttribute : Attribute
    {
        public DbAutoIncrementAttribute()
        {
        }
    }
}
