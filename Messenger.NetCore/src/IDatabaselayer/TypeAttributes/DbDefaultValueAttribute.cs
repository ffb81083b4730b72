/*
 * Property attribute that holds a column's default value together with the value's runtime type.
 */
using System;

namespace Messenger.IDatabaselayer.TypeAttributes
{
    [AttributeUsage(AttributeTargets.Property)]
    public class DbDefaultValueAttribute : Attribute
    {
        public Type DefaultType { get; set; }

        public Object DefaultValue { get; set; }

        public DbDefaultValueAttribute(Object defaultValue)
        {
            // GetType on a null argument throws NullReferenceException, so the default must be
            // non-null; passing 5 records System.Int32 as DefaultType.
            DefaultType = defaultValue.GetType();
            DefaultValue = defaultValue;
        }
    }
}
