// Stand-in for mshtml.DispHTMLDocument (the HTML document object model's interop assembly).
namespace mshtml
{
	public interface DispHTMLDocument
	{
		IHTMLWindow2 parentWindow { get; }
	}
}
