using System.Reflection;
using CefSharp.JavascriptBinding;

namespace Fenronix.Desktop
{
    /// <summary>
    /// Keeps the .NET names of bound members as they are (no camelCase), so that the page calls
    /// OnWinCmd, Messenger_GetPlugin, ... by the names the IE integration used.
    /// </summary>
    public class FenronixNoCamelCaseJavascriptNameConverter : IJavascriptNameConverter
    {
        public string ConvertToJavascript(MemberInfo memberInfo)
        {
            return memberInfo.Name;
        }

        public string ConvertReturnedObjectPropertyAndFieldToNameJavascript(MemberInfo memberInfo)
        {
            return memberInfo.Name;
        }
    }
}
