/*
 * COM IDispatch interface, so scripting hosts can call these members late-bound; Initialize
 * receives the bar manager.
 */
using System.Runtime.InteropServices;

namespace Messenger.Api.Interfaces.Javascript
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IObjectForScripting
    {
        void Initialize(IMenuBarManager menuBarManager);

        string Description();

        object Functions();
    }
}
