/*
 * Pairs a display caption with a time unit and computes how far back a date lies for a count of
 * such units. ToString returns the caption, so formatting the object as text shows it.
 */
using System;

namespace ValteTra.Core.Constants
{
    public class ClearInboxUnits
    {
        public enum Units
        {
            Days,
            Weeks,
            Month
        }

        public Units Unit { get; set; }
        public string Caption { get; set; }

        public ClearInboxUnits(string caption, Units unit)
        {
            Caption = caption;
            Unit = unit;
        }


        public ClearInboxUnits()
        {
        }

        /// <summary>
        /// A value of zero or less, or an unknown unit, returns DateTime.MinValue. Otherwise 3
        /// Weeks subtracts 21 days, and Month uses AddMonths, which clamps to the last day of a
        /// shorter month.
        /// </summary>
        public static DateTime GetPastDateBasedOn(DateTime baseDate, int value, Units unit)
        {
            if (value <= 0)
            {
                return DateTime.MinValue;
            }

            switch (unit)
            {
                case Units.Days:
                    return baseDate.AddDays(-1 * value);
                case Units.Weeks:
                    return baseDate.AddDays(-7 * value);
                case Units.Month:
                    return baseDate.AddMonths(-1 * value);
                default:
                    return DateTime.MinValue;
            }
        }

        public override string ToString()
        {
            return Caption;
        }
    }
}
