/*
 * HL7 file filter that accepts only FilterCriteriaHl7 criteria and reports no file as matching.
 */
using ValteTra.Core.Common;
using ValteTra.Core.FileTypes;
using ValteTra.Core.StatusInformation;
using Newtonsoft.Json;

namespace ValteTra.Core.Processing.Filter.HL7
{
    public class FileFilterHl7 : ABaseFileFilter
    {
        public FileFilterHl7(string filename) : base(filename)
        {
        }

        public override bool ComplyWithFilterCriteria()
        {
            // The exact type is compared, so a subclass of FilterCriteriaHl7 is also rejected with
            // InvalidFilterCriteriaException.
            if (FilterCriteria.GetType() != typeof(FilterCriteriaHl7))
            {
                throw new InvalidFilterCriteriaException(string.Format("expected {0} but {1} was given",
                                                                   typeof(FilterCriteriaHl7), FilterCriteria.GetType()));
            }

            return false;
        }
    }
}
