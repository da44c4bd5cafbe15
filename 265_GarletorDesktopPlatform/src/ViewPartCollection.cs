using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Garletor.Desktop.Platform
{
	/// <summary>
	/// Provides a collection of view part instances.
	/// </summary>
	public class ViewPartCollection : ReadOnlyCollection<IViewPart>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ViewPartCollection"/> class.
		/// </summary>
		/// <param name="list">The list.</param>
		public ViewPartCollection(IList<IViewPart> list) : base(list) { }

		/// <summary>
		/// Gets the <see cref="IViewPart"/> with the specified identifier.
		/// </summary>
		/// <value>
		/// The <see cref="IViewPart"/>.
		/// </value>
		/// <param name="id">The identifier.</param>
		public IViewPart this[string id] => Items.FirstOrDefault(i => i.Metadata.Id == id);

		/// <summary>
		/// Gets the index of the view part with the specified identifier, or -1 if there is none.
		/// </summary>
		/// <param name="id">The identifier.</param>
		public int IndexOf(string id)
		{
			// Scans in list order, so when two view parts share an identifier the first one wins,
			// matching the string indexer; ordinal equality, so case matters.
			for (var i = 0; i < Items.Count; i++)
			{
				if (Items[i].Metadata.Id == id)
				{
					return i;
				}
			}

			// Also returned for an empty collection or a null identifier that no part carries.
			return -1;
		}
	}
}
