using System.Drawing;
using System.IO;

namespace ValteTra.Core.Imaging
{
    public static class ImageReader
    {
        public static Image ReadSafeUnlockedImage(string path)
        {
            Bitmap bitmap;
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                var img = Image.FromStream(stream);
                bitmap = new Bitmap(img);
                img.Dispose();
            }
            return bitmap;
        }
    }
}
