// Stand-in for Localization.Xliff.OM.Core.Unit (XLIFF 2.0 object model): a unit of translation: segments and
// ignorables, with notes and the original data of their codes.
using System.Collections.Generic;

namespace Localization.Xliff.OM.Core
{
	public class Unit : TranslationContainer
	{
		public Unit()
		{
		}

		public Unit(string id) : base(id)
		{
		}

		public IList<ContainerResource> Resources { get; } = new List<ContainerResource>();

		/// <summary>
		/// Null when the unit has none.
		/// </summary>
		public OriginalData OriginalData { get; set; }

		/// <summary>
		/// Finds notes ("n="), original data ("d="), target inline elements ("t=") and, by plain id, segments,
		/// ignorables and source inline elements of this unit.
		/// </summary>
		public override object Select(string path)
		{
			return Selector.SelectRelative(this, path);
		}
	}
}
