// Stand-in for Localization.Xliff.OM.Core.SpanningCodeStart (XLIFF 2.0 object model): the start of a code around
// content, <sc/>.
namespace Localization.Xliff.OM.Core
{
	public class SpanningCodeStart : CodeBase
	{
		public SpanningCodeStart()
		{
		}

		public SpanningCodeStart(string id) : base(id)
		{
		}

		/// <summary>
		/// True unless set otherwise: an sc may overlap other spans.
		/// </summary>
		public bool CanOverlap { get; set; } = true;

		public ContentDirectionality Directionality { get; set; }

		public string DataReference { get; set; }

		public string DisplayText { get; set; }

		public string EquivalentText { get; set; }

		/// <summary>
		/// True when the matching end is not in the same source or target.
		/// </summary>
		public bool Isolated { get; set; }

		public string SubFlows { get; set; }
	}
}
