/*
 * LDT file filter that throws for any criteria other than exactly FilterCriteriaLdt and otherwise
 * returns false for every file.
 */
using ValteTra.Core.FileTypes;

namespace ValteTra.Core.Processing.Filter.LDT
{
    /// <summary>
    /// /////////////////////////  stub only ////////////////////
    /// </summary>
    public class FileFilterLdt : ABaseFileFilter
    {
        public FileFilterLdt(string filename) : base(filename)
        {
        }

        public override bool ComplyWithFilterCriteria()
        {
            // The types are compared exactly, so subclasses are rejected too.
            if (FilterCriteria.GetType() != typeof (FilterCriteriaLdt))
            {
                throw new InvalidFilterCriteriaException(string.Format("expected {0} but {1} was given",
                    typeof (FilterCriteriaLdt), FilterCriteria.GetType()));
            }
            return false;
        }
    }
}
