// Stand-in for Localization.Xliff.OM.Core.SpanningCode (XLIFF 2.0 object model): a code around content, <pc>...</pc>.
using System.Collections.Generic;

namespace Localization.Xliff.OM.Core
{
	public class SpanningCode : CodeBase, IResourceStringContentContainer
	{
		public SpanningCode()
		{
		}

		public SpanningCode(string id) : base(id)
		{
		}

		/// <summary>
		/// False unless set: a pc may not overlap other spans.
		/// </summary>
		public bool CanOverlap { get; set; }

		public ContentDirectionality Directionality { get; set; }

		public string DataReferenceStart { get; set; }

		public string DataReferenceEnd { get; set; }

		public string DisplayTextStart { get; set; }

		public string DisplayTextEnd { get; set; }

		public string EquivalentTextStart { get; set; }

		public string EquivalentTextEnd { get; set; }

		public string SubFlowsStart { get; set; }

		public string SubFlowsEnd { get; set; }

		public IList<ResourceStringContent> Text { get; } = new List<ResourceStringContent>();
	}
}
