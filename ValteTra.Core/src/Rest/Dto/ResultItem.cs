/*
 * Reply body that only reports whether the server-side operation succeeded.
 */
namespace ValteTra.Core.Rest.Dto
{
    public class ResultItem
    {
        public bool Result { get; set; }
    }
}
