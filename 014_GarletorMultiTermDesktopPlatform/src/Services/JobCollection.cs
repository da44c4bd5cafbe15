using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Garletor.MultiTerm.Desktop.Platform.Services
{
	/// <summary>
	/// Provides a read-only collection of job requests.
	/// </summary>
	public class JobCollection : ReadOnlyCollection<IJob>
	{
		/// <summary>
		/// The collection wraps the given list without copying it, so later changes to that list
		/// show through. Only this assembly can create one.
		/// </summary>
		internal JobCollection( IList<IJob> list )
			: base( list )
		{
		}
	}
}
