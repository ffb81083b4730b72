/*
 * LDT criteria whose ExecuteFilter returns false for any argument, including null.
 */
using ValteTra.Core.FileTypes;

namespace ValteTra.Core.Processing.Filter.LDT
{
    /// <summary>
    /// ///////////////////////// stub only /////////////////////
    /// </summary>
    public class FilterCriteriaLdt : IFilterCriteria
    {
        public bool ExecuteFilter(IFilterCriteria filterCriteria)
        {
            return false;
        }
    }
}
