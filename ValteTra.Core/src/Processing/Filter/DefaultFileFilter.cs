/*
 * Fallback filter for extensions without a dedicated filter: it never reports compliance and
 * throws if criteria were set.
 */
namespace ValteTra.Core.Processing.Filter
{
    internal class DefaultFileFilter : ABaseFileFilter {
        public DefaultFileFilter(string filename) : base(filename) {
        }

        public override bool ComplyWithFilterCriteria()
        {
            if (FilterCriteria != null) {
                throw new InvalidFilterCriteriaException();
            }
            // not Comply
            return (false);
        }
    }
}
