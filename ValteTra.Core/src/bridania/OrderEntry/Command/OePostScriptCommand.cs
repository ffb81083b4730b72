using System;

namespace ValteTra.Core.bridania.OrderEntry.Command
{
    public class OePostScriptCommand : AoeCommand
    {
        public OePostScriptCommand(OeCommandContent content) : base(content)
        {
        }

        public string[] Arguments => Content.Arguments;

        public byte[] Data => Convert.FromBase64String(Content.Content.Trim());
    }
}
