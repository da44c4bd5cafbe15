// Stand-in for Localization.Xliff.OM.Core.MarkedSpanEnd (XLIFF 2.0 object model): the end of a marked span, <em/>,
// naming its start.
namespace Localization.Xliff.OM.Core
{
	public class MarkedSpanEnd : ResourceStringContent
	{
		public MarkedSpanEnd()
		{
		}

		public MarkedSpanEnd(string startReference)
		{
			StartReference = startReference;
		}

		public string StartReference { get; set; }
	}
}
