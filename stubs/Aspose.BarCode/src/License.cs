// Stand-in for Aspose.BarCode for .NET: the licence. The stand-in accepts no licence file:
// SetLicense always fails, as the library does when the file is missing or not valid.
using System.IO;

namespace Aspose.BarCode
{
    public class License
    {
        public void SetLicense(string licenseName)
        {
            throw new FileNotFoundException("Licence not accepted: this barcode library is a stand-in and loads no licence file.", licenseName);
        }
    }
}
