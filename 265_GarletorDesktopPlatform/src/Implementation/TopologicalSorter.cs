using System.Collections.Generic;
using Garletor.Core.PluginFramework.Util;

namespace Garletor.Desktop.Platform.Implementation
{
	/// <summary>
	/// Orders items by their InsertBefore and InsertAfter ids (the plug-in framework's sort).
	/// </summary>
	internal class TopologicalSorter<T> : ITopologicalSorter<T> where T : ITopologicalSortable
	{
		public List<T> Execute(IEnumerable<T> items)
		{
			var list = new List<T>(items);
			TopologicalSort<T>.Sort(list);
			return list;
		}
	}
}
