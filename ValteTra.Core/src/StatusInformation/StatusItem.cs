/*
 * Data record for one item's status: its identifiers and type, the latest message and error, the
 * change time and the file counters. Only the values are held here, and nothing in this class
 * updates the counters or HasError.
 */
using System;
using ValteTra.Core.BusinessLayer;
using ValteTra.Core.Logging;

namespace ValteTra.Core.StatusInformation
{
    public class StatusItem
    {
        public int StatusId
        {
            get;
            set;
        }

        public string ItemId
        {
            get; set;
        }

        public StatusType Type
        {
            get; set;
        }

        public string Message
        {
            get; set;
        }

        public string LastError
        {
            get; set;
        }

        public DateTime Changed
        {
            get; set;
        }

        public bool HasError
        {
            get; set;
        }

        public long FileCounter
        {
            get; set;
        }

        /// <summary>
        /// Zählt die Dateien pro Tag.
        /// </summary>
        public long FileCounterDaily
        {
            get; set;
        }
    }
}
