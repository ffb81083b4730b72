/*
 * Holds Windows Image Acquisition property IDs and flag values that are used to pick and query a
 * scanner's feeder or flatbed.
 */
namespace ValteTra.Core.Scanning
{
    public static class WiaProperties
    {
        /// <summary>
        /// The property blocks start 1024 apart: 2, 1026, 2050, 3074.
        /// </summary>
        public const uint WiaReservedForNewProps = 1024;
        public const uint WiaDipFirst = 2;
        public const uint WiaDpaFirst = 1026;
        public const uint WiaDpcFirst = 2050;
        public const uint WiaDpsFirst = 3074;
        /// <summary>
        /// These are 13 and 14 past WiaDpsFirst (3074).
        /// </summary>
        public const uint WiaDpsDocumentHandlingStatus = 3087;
        public const uint WiaDpsDocumentHandlingSelect = 3088;
    }

    public static class WiaDpsDocumentHandlingSelect
    {
        /// <summary>
        /// Values for the document handling select property.
        /// </summary>
        public const uint Feeder = 1;
        public const uint Flatbed = 2;
    }

    public static class WiaDpsDocumentHandlingSelectStatus
    {
        public const uint FeedReady = 1;
    }
}
