// Stand-in for Aspose.Imaging's License. It reads the licence it is handed and licenses nothing: the stand-in
// cannot verify a licence, so the library stays as it is without one.
using System;
using System.IO;

namespace Aspose.Imaging
{
    public class License
    {
        public void SetLicense(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException(nameof(stream));
            }
            stream.CopyTo(Stream.Null);
        }
    }
}
