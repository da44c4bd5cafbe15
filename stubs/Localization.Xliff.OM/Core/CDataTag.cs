// Stand-in for Localization.Xliff.OM.Core.CDataTag (XLIFF 2.0 object model): a CDATA section in content.
namespace Localization.Xliff.OM.Core
{
	public class CDataTag : ResourceStringContent
	{
		public CDataTag()
		{
		}

		public CDataTag(string text)
		{
			Text = text;
		}

		public string Text { get; set; }

		public override string ToString() => Text;
	}
}
