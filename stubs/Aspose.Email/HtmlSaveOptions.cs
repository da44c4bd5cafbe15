// Stand-in for Aspose.Email's HtmlSaveOptions: saves a message's body as one UTF-8 HTML page. The stand-in
// always writes UTF-8, so CheckBodyContentEncoding is only kept.
namespace Aspose.Email
{
    public class HtmlSaveOptions : SaveOptions
    {
        public bool CheckBodyContentEncoding { get; set; }
    }
}
