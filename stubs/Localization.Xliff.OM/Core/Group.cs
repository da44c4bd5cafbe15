// Stand-in for Localization.Xliff.OM.Core.Group (XLIFF 2.0 object model): a group of units and groups.
using System.Collections.Generic;

namespace Localization.Xliff.OM.Core
{
	public class Group : TranslationContainer
	{
		public Group()
		{
		}

		public Group(string id) : base(id)
		{
		}

		public IList<TranslationContainer> Containers { get; } = new List<TranslationContainer>();

		/// <summary>
		/// Finds notes ("n="), groups ("g=") and units ("u=") of this group, and what lies below them.
		/// </summary>
		public override object Select(string path)
		{
			return Selector.SelectRelative(this, path);
		}
	}
}
