namespace ValteTra.Core.bridania.OrderEntry.Command
{
    public class OeCommandContent
    {
        public OeCommandContent(OeCommandType type, string content, string[] arguments)
        {
            Type = type;
            Content = content;
            Arguments = arguments;
        }

        public OeCommandType Type { get; }
        public string Content { get; }
        public string[] Arguments { get; }

        public override string ToString()
        {
            return Type.ToString();
        }
    }
}
