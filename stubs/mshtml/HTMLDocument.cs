// Stand-in for mshtml.HTMLDocument (the HTML document object model's interop assembly): the document of a browser
// control.
namespace mshtml
{
	public interface HTMLDocument : DispHTMLDocument
	{
	}
}
