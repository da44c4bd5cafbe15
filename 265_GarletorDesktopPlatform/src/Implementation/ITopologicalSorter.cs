/*
 * Sorts ITopologicalSortable items topologically and returns the ordering as a List.
 */
using System.Collections.Generic;
using Garletor.Core.PluginFramework.Util;

namespace Garletor.Desktop.Platform.Implementation
{
	internal interface ITopologicalSorter<T> where T:ITopologicalSortable
	{
		List<T> Execute( IEnumerable<T> items );
	}
}
