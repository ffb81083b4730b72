/*
 * Picks a filter by the file's extension, compared case-insensitively, so "a.hl7" and "A.HL7" both
 * get the HL7 filter; any other extension gets DefaultFileFilter.
 */
using System.IO;
using ValteTra.Core.Processing.Filter.HL7;
using ValteTra.Core.Processing.Filter.LDT;

namespace ValteTra.Core.Processing.Filter
{
    public static class FileFilterFactory
    {
        public static ABaseFileFilter GetFileFilter(string filename)
        {
            switch (Path.GetExtension(filename).ToUpperInvariant()) 
            {
                case ".HL7":
                    return new FileFilterHl7(filename);
                case ".LDT":
                    return new FileFilterLdt(filename);
                default:
                   return new DefaultFileFilter(filename);
            }   
        }
    }
}
