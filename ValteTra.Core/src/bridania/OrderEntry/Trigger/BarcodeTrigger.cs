using System.Collections.Generic;

namespace ValteTra.Core.bridania.OrderEntry.Trigger
{
    public class BarcodeTrigger : AOrderEntryTrigger
    {
        override public List<string> ValidSuffixes =>
            new List<string>() {".pdf", ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".tiff"};
    }
}
