using System;
using System.Drawing;

namespace ValteTra.Core.Imaging.Scan
{
    public class TwainImageEvent : EventArgs
    {
        public Image Image { get; set; }
        public bool ContinueScan { get; set; }
    }
}
