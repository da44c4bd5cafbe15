// Stand-in for mshtml.IHTMLWindow2 (the HTML document object model's interop assembly): the window of a document.
namespace mshtml
{
	public interface IHTMLWindow2
	{
		/// <summary>
		/// The event being handled.
		/// </summary>
		IHTMLEventObj @event { get; }
	}
}
