/*
 * Kinds of order entry command; Unknown is last, so it is not the zero default.
 */
namespace ValteTra.Core.bridania.OrderEntry.Command
{
    public enum OeCommandType
    {
        Barcode,
        Postscript,
        File,
        ListLabel,
        Unknown
    }
}
