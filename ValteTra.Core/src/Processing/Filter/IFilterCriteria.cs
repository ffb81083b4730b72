/*
 * A criterion whose ExecuteFilter takes another criterion of this interface and returns a bool.
 */
namespace ValteTra.Core.Processing.Filter
{
    public interface IFilterCriteria
    {
        bool ExecuteFilter(IFilterCriteria filterCriteria);
    }
}
