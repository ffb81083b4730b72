/*
 * Returns a file's size in bytes from its path, giving 0 for a missing file, so a missing file and
 * an empty file look alike.
 */
using System.IO;

namespace ValteTra.Core
{
    public static class FileExtensions
    {
        public static long FileSize(this string absoluteFileName)
        {
            FileInfo fileInfo = new FileInfo(absoluteFileName);
            if (!fileInfo.Exists) return 0;

            return fileInfo.Length;
        }
    }
}
