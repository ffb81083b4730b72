/*
 * Loads an image embedded in this assembly under the MessageTypes resource prefix, e.g. name
 * "x.png" reads "ValteTra.Core.Resources.MessageTypes.x.png". When no such resource exists it
 * falls back to a blank 16x16 bitmap.
 */
using System.Drawing;

namespace ValteTra.Core
{
    public class CustomResourceManager
    {
        public static Image GetImage(string name)
        {
            System.IO.Stream imageStream = typeof(CustomResourceManager).Assembly.GetManifestResourceStream(
                "ValteTra.Core.Resources.MessageTypes." + name);
            if (imageStream != null)
            {
                return Image.FromStream(imageStream);
            }
            else
            {
                return new Bitmap(16, 16);
            }
        }
    }
}
