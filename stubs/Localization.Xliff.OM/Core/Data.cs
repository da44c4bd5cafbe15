// Stand-in for Localization.Xliff.OM.Core.Data (XLIFF 2.0 object model): the original data of an inline code, which
// the code names by its dataRef.
using System.Collections.Generic;

namespace Localization.Xliff.OM.Core
{
	public class Data : XliffElement, IIdentifiable, IResourceStringContentContainer
	{
		public Data()
		{
		}

		public Data(string id)
		{
			Id = id;
		}

		public string Id { get; set; }

		public ContentDirectionality Directionality { get; set; }

		public Preservation Space { get; set; } = Preservation.Preserve;

		/// <summary>
		/// Text and code points.
		/// </summary>
		public IList<ResourceStringContent> Text { get; } = new List<ResourceStringContent>();
	}
}
