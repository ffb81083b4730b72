using System.Collections.Generic;

namespace ValteTra.Core.bridania.OrderEntry.Trigger
{
    public class DefaultTrigger : AOrderEntryTrigger
    {
        override public List<string> ValidSuffixes => new List<string>() {"*.*"};
    }
}
