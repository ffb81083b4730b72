using System;

namespace ValteTra.Core.bridania.OrderEntry
{
    internal class ScanJob
    {
        public Guid Id { get; set; }

        public string Url { get; set; }

        public string ErrorMessage { get; set; }

        public bool Success { get; set; }

        public int Images { get; set; }
    }
}
