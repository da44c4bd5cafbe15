/*
 * Reorders, in place, only the contiguous runs of integration items in an already ordered list,
 * leaving every other item where it was relative to the rest. Each run is sorted with the given
 * comparison once a non-integration item ends it, or when the list ends. List.Sort is not stable,
 * so items that compare equal may swap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.PluginFramework.Util;

namespace Garletor.Desktop.Platform.Implementation.CommandBars.Extensions
{
	internal class OnlyIntegrationSorter
	{
        public static void Sort<T>(List<T> topologicalSortable, Predicate<T> isIntegration, Comparison<T> comparition) where T : ITopologicalSortable
		{
            var result = new List<T>(topologicalSortable.Count);
            var integrations = new List<T>();

            foreach (var item in topologicalSortable)
			{
                if (isIntegration(item))
				{
                    integrations.Add(item);
				}
				else
				{
                    // Example: with x items as integrations compared by name, [A, x2, x1, B]
                    // becomes [A, x1, x2, B].
                    if (integrations.Any())
					{
                        integrations.Sort(comparition);
                        result.AddRange(integrations);
                        integrations.Clear();
					}
                    result.Add(item);
				}
			}
            // Handles a run that lasts to the end of the list.
            if (integrations.Any())
            {
                integrations.Sort(comparition);
                result.AddRange(integrations);
            }

            // The caller's list instance is refilled rather than replaced.
            topologicalSortable.Clear();
            topologicalSortable.AddRange(result);
		}
	}
}
