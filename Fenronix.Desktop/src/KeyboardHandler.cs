/*
 * Intercepts key presses before the page sees them, so that Ctrl+F toggles the host form's search
 * bar. All other keys pass through to Chromium unchanged.
 */
using CefSharp;
using System.Windows.Forms;

namespace Fenronix.Desktop
{
    public class KeyboardHandler : IKeyboardHandler
    {
        private readonly CefSharpBrowserForm browserForm;

        public KeyboardHandler(CefSharpBrowserForm browserForm)
        {
            this.browserForm = browserForm;
        }

        /// <summary>
        /// Modifiers are compared with ==, so Ctrl+Shift+F or Ctrl+Alt+F does not match and reaches
        /// the page.
        /// </summary>
        public bool OnPreKeyEvent(IWebBrowser chromiumWebBrowser, IBrowser browser, KeyType type, int windowsKeyCode, int nativeKeyCode, CefEventFlags modifiers, bool isSystemKey, ref bool isKeyboardShortcut)
        {
            // Ctrl-F
            if (type == KeyType.RawKeyDown && modifiers == CefEventFlags.ControlDown && windowsKeyCode == (int)Keys.F)
            {
                browserForm.ToggleSearchBar();
                // Returning true consumes the key, so the page never receives Ctrl+F.
                return true;
            }
            return false;
        }

        public bool OnKeyEvent(IWebBrowser browserControl, IBrowser browser, KeyType type, int windowsKeyCode, int nativeKeyCode, CefEventFlags modifiers, bool isSystemKey)
        {
            // Returning false leaves every key event to the default handling.
            return false;
        }
    }
}
