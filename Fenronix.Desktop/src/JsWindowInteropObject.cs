namespace Fenronix.Desktop
{
    /// <summary>
    /// Bound into the page as <c>interop</c>. The pages call no member of it yet: it only lets
    /// their script find the object.
    /// </summary>
    public class JsWindowInteropObject
    {
    }
}
