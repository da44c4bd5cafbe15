namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars.Extensions
{
	using System;
	using System.Collections.Generic;
	using Garletor.Core.PluginFramework.Util;

	internal class OnlyIntegrationSorter
	{
		/// <summary>
		/// Only runs of consecutive integration items are sorted; every other item keeps its
		/// position. With integrations x2, x1 and x3, "A x2 x1 B x3" becomes "A x1 x2 B x3".
		/// List.Sort is unstable, so items that compare equal may swap.
		/// </summary>
		public static void Sort<T>(
			List<T> topologicalSortable,
			Predicate<T> isIntegration,
			Comparison<T> comparition
		) where T : ITopologicalSortable
		{
			var newOrder = new List<T>(topologicalSortable.Count);
			var integrations = new List<T>();
			foreach (var item in topologicalSortable)
			{
				if (isIntegration(item))
				{
					integrations.Add(item);
				}
				else
				{
					if (integrations.Count > 0)
					{
						integrations.Sort(comparition);
						newOrder.AddRange(integrations);
						integrations.Clear();
					}

					newOrder.Add(item);
				}
			}

			if (integrations.Count > 0)
			{
				integrations.Sort(comparition);
				newOrder.AddRange(integrations);
			}

			topologicalSortable.Clear();
			topologicalSortable.AddRange(newOrder);
		}
	}
}
