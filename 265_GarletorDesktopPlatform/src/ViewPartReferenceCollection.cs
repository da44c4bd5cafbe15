using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Garletor.Desktop.Platform
{
	/// <summary>
	/// Represents a read-only collection of view part references.
	/// </summary>
	public class ViewPartReferenceCollection : ReadOnlyCollection<IViewPartReference>
	{
		/// <summary>
		/// Initializes the <see cref="ViewPartReferenceCollection"/> class.
		/// </summary>
		internal ViewPartReferenceCollection( IList<IViewPartReference> list )
			: base( list ) {}

		/// <summary>
		/// Gets the view part reference by ID.
		/// </summary>
		public IViewPartReference this[ string id ]
		{
			get
			{
				foreach ( IViewPartReference viewPartReference in Items )
				{
					// Case-sensitive, ordinal comparison. The first of any duplicate IDs wins, and
					// null is returned when nothing matches.
					if ( viewPartReference.Id == id )
					{
						return viewPartReference;
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Gets the index of the view part reference with the specified ID.
		/// </summary>
		public int IndexOf( string id )
		{
			for ( var i = 0; i < Items.Count; i++ )
			{
				// Uses the same comparison as the indexer, so both agree on duplicates: the first
				// match wins. Returns -1 when nothing matches.
				if ( Items[ i ].Id == id )
				{
					return i;
				}
			}

			return -1;
		}
	}
}
