// Stand-in for Localization.Xliff.OM.Core.StandaloneCode (XLIFF 2.0 object model): a standalone code, <ph/>.
namespace Localization.Xliff.OM.Core
{
	public class StandaloneCode : CodeBase
	{
		public StandaloneCode()
		{
		}

		public StandaloneCode(string id) : base(id)
		{
		}

		public string DataReference { get; set; }

		public string DisplayText { get; set; }

		public string EquivalentText { get; set; }

		public string SubFlows { get; set; }

		public override bool SupportsSizeRestriction => false;

		public override bool SupportsStorageRestriction => false;
	}
}
