namespace ValteTra.Core.bridania.OrderEntry.Command
{
    public abstract class AoeCommand
    {
        protected OeCommandContent Content;

        protected AoeCommand(OeCommandContent content)
        {
            Content = content;
        }

        // Properties
        public OeCommandType Type => Content.Type;
    }
}
