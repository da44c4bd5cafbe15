// Stand-in for Localization.Xliff.OM.Core.PlainText (XLIFF 2.0 object model): a run of text.
namespace Localization.Xliff.OM.Core
{
	public class PlainText : ResourceStringContent
	{
		public PlainText()
		{
		}

		public PlainText(string text)
		{
			Text = text;
		}

		public string Text { get; set; }

		public override string ToString() => Text;
	}
}
