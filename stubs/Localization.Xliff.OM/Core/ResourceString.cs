// Stand-in for Localization.Xliff.OM.Core.ResourceString (XLIFF 2.0 object model): what source and target have in
// common.
using System.Collections.Generic;

namespace Localization.Xliff.OM.Core
{
	public abstract class ResourceString : XliffElement, IResourceStringContentContainer
	{
		/// <summary>
		/// xml:lang; null when the element gives none.
		/// </summary>
		public string Language { get; set; }

		public Preservation Space { get; set; }

		public IList<ResourceStringContent> Text { get; } = new List<ResourceStringContent>();
	}
}
