// Stand-in for Localization.Xliff.OM.Core.SpanningCodeEnd (XLIFF 2.0 object model): the end of a code around content,
// <ec/>. It names its start by StartReference, or by its own Id when isolated.
namespace Localization.Xliff.OM.Core
{
	public class SpanningCodeEnd : CodeBase
	{
		public SpanningCodeEnd()
		{
		}

		public string StartReference { get; set; }

		public bool CanOverlap { get; set; } = true;

		public ContentDirectionality Directionality { get; set; }

		public string DataReference { get; set; }

		public string DisplayText { get; set; }

		public string EquivalentText { get; set; }

		public bool Isolated { get; set; }

		public string SubFlows { get; set; }

		public override bool SupportsSizeRestriction => false;

		public override bool SupportsStorageRestriction => false;
	}
}
