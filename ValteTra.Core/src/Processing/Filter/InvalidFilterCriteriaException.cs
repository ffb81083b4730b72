/*
 * Raised when a filter is given criteria it cannot apply, as DefaultFileFilter is.
 */
using System;

namespace ValteTra.Core.Processing.Filter
{
    public class InvalidFilterCriteriaException : Exception
    {
        public InvalidFilterCriteriaException(string msg) : base(msg) {
        }

        public InvalidFilterCriteriaException() : base() {
        }
    }
}
