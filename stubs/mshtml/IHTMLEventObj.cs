// Stand-in for mshtml.IHTMLEventObj (the HTML document object model's interop assembly): an event of a document.
namespace mshtml
{
	public interface IHTMLEventObj
	{
		string type { get; }

		int keyCode { get; set; }

		object returnValue { get; set; }

		bool cancelBubble { get; set; }
	}
}
