using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// Provides access to <see cref="IAbstractEditor"/> instances.
	/// </summary>
	public class EditorCollection : ReadOnlyCollection<IAbstractEditor>
	{
		/// <summary>
		/// The list is wrapped, not copied, so later changes to it show through.
		/// </summary>
		public EditorCollection( IList<IAbstractEditor> list ) : base( list )
		{
		}
	}
}
