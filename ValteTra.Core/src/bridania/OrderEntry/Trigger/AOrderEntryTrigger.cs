using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ValteTra.Core.bridania.OrderEntry.Trigger
{
    public abstract class AOrderEntryTrigger
    {
        private byte[] Data { get; set; }

        private string Filename { get; set; }

        abstract public List<string> ValidSuffixes { get; }

        protected bool CanHandleFileType(string filename)
        {
            return ValidSuffixes.Contains(Path.GetExtension(filename.ToLowerInvariant())) ||
                   ValidSuffixes.Contains("*.*");
        }
    }
}
