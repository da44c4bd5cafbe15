// Stand-in for Aspose.Email's EmlLoadOptions: reads a MIME message (.eml); text parts that name no charset
// are read in PreferredTextEncoding.
using System.Text;

namespace Aspose.Email
{
    public class EmlLoadOptions : LoadOptions
    {
        public Encoding PreferredTextEncoding { get; set; }
    }
}
