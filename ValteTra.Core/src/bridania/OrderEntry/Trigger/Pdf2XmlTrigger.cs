using System.Collections.Generic;

namespace ValteTra.Core.bridania.OrderEntry.Trigger
{
    public class Pdf2XmlTrigger : AOrderEntryTrigger
    {
        override public List<string> ValidSuffixes => new List<string>() {".pdf"};
    }
}
