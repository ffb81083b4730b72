/*
 * HL7 criteria whose ExecuteFilter returns false for every argument, including null.
 */
using ValteTra.Core.FileTypes;

namespace ValteTra.Core.Processing.Filter.HL7
{
    /// <summary>
    /// //////////////////////////// stub only ///////////////////
    /// </summary>
    public class FilterCriteriaHl7 : IFilterCriteria
    {
        public bool ExecuteFilter(IFilterCriteria filterCriteria)
        {
            return false;
        }
    }
}
