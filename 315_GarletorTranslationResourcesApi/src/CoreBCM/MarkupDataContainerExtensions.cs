/*
 * Removes every descendant container of the root that a predicate selects, then runs an optional
 * normalization on the root. The work is done inside a lock on the root. For each removed
 * container, a second predicate decides whether its children go with it or stay in its place. The
 * method returns the removed containers.
 */
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.TranslationResourcesApi.CoreBCM
{
	public static class MarkupDataContainerExtensions
	{
		[System.Diagnostics.CodeAnalysis.SuppressMessage(
			"Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0",
			Justification = "False Positive")]
		public static IList<T> RemoveContainers<T>(this MarkupDataContainer root, Func<T, bool> shouldRemove, Func<T, bool> alsoChildren, Action<MarkupDataContainer> normalizeAction)
			where T : MarkupDataContainer
		{
			var result = new List<T>();
			lock (root)
			{
				// ToList takes a snapshot of the matches before the tree is changed. Without it,
				// the removals below would change the tree while the query was still running.
				var removalElements = root.GetAllChildren(shouldRemove).ToList();
				removalElements.ForEach(e => { result.Add(e); });

				for (var i = 0; i < removalElements.Count; i++)
				{
					var elementToRemove = removalElements[i];
					var indexInParent = elementToRemove.IndexInParent;
					var parentElement = elementToRemove.Parent;

					parentElement.RemoveAt(indexInParent);
					// When alsoChildren returns true, the container's children are removed along
					// with it.
					if (!alsoChildren(elementToRemove))
					{
						// The children are put back at the container's old index. For example,
						// with {a,[b,c],d} where [ ] is removed, the result is {a,b,c,d}.
						parentElement.InsertRange(indexInParent, elementToRemove.Children.ToList());

					}
				}

				normalizeAction?.Invoke(root);
			}

			return result;
		}
	}
}
