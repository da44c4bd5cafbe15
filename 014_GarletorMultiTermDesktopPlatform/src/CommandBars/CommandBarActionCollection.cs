using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
	/// <summary>
	/// Strongly typed read-only <see cref="ICommandBarAction"/> collection returned by command bars when querying 
	/// existing actions from them.
	/// </summary>
	public class CommandBarActionCollection : ReadOnlyCollection<ICommandBarAction>
	{
		/// <summary>
		/// Wraps the given list without copying, so changes to it by the owner show through this
		/// collection.
		/// </summary>
		internal CommandBarActionCollection(IList<ICommandBarAction> list) : base(list)
		{
		}
	}
}
