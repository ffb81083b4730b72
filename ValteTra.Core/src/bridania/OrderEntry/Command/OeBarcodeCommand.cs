namespace ValteTra.Core.bridania.OrderEntry.Command
{
    public class OeBarcodeCommand : AoeCommand
    {
        public OeBarcodeCommand(OeCommandContent content) : base(content) { }

        public string Data => Content.Content.Trim() + "\r\n";
    }
}
