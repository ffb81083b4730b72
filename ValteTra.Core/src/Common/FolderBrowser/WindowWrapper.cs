using System;
using System.Windows.Forms;

// ReSharper disable ArrangeAccessorOwnerBody

namespace ValteTra.Core.Common.FolderBrowser
{
    /// <summary>
    /// The class is used to provide the modal window with the
    /// proper window handle for the root window. It takes the
    /// creator or creator's handle in the constructor and saves
    /// it for use later.
    /// </summary>
    public class WindowWrapper : IWin32Window
    {
        /// <summary>
        /// The variable is to hold the handle to the window.
        /// </summary>
        private IntPtr _hwnd;

        /// <summary>
        /// Constructor that sets the owner by creator control.
        /// </summary>
        /// <param name="handle">The creator of the modal window.</param>
        public WindowWrapper(IntPtr handle)
        {
            // The handle is only stored. It is not checked, and this wrapper never releases it.
            this._hwnd = handle;
        }

        /// <summary>
        /// Override for the Handle property so that it
        /// returns the Window handle set in the constructor.
        /// </summary>
        public IntPtr Handle
        {
            get
            {
                // Lets a raw window handle be passed wherever an IWin32Window owner is expected,
                // such as ShowDialog.
                return _hwnd;
            }
        }
    }
}
