using CefSharp.JavascriptBinding;
using CefSharp.ModelBinding;

namespace Fenronix.Desktop
{
    /// <summary>
    /// Binds the arguments the page passes to bound methods, matching object members by the
    /// given name converter (the unchanged .NET names with <see cref="FenronixNoCamelCaseJavascriptNameConverter"/>).
    /// </summary>
    public class FenronixDefaultBinder : DefaultBinder
    {
        public FenronixDefaultBinder(IJavascriptNameConverter javascriptNameConverter)
            : base(javascriptNameConverter)
        {
        }
    }
}
