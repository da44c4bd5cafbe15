using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Garletor.MultiTerm.Desktop.Platform
{
	/// <summary>
	/// Represents a read-only collection of view references.
	/// </summary>
	public class ViewReferenceCollection : ReadOnlyCollection<IViewReference>
	{
		/// <summary>
		/// Initializes the <see cref="ViewReferenceCollection"/> class.
		/// </summary>
		internal ViewReferenceCollection( IList<IViewReference> list )
			: base( list ) {}

		/// <summary>
		/// Gets the view reference by ID.
		/// </summary>
		public IViewReference this[ string id ]
		{
			get
			{
				foreach ( IViewReference viewReference in Items )
				{
					// Case-sensitive, ordinal ID comparison. The first of any duplicates wins, and
					// null is returned when nothing matches.
					if ( viewReference.Id == id )
					{
						return viewReference;
					}
				}
				return null;
			}
		}
	}
}
