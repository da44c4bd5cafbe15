/*
 * Walks up from the given container, itself included, and returns the first one of type T, or null
 * if none matches up to the root.
 */
using Garletor.DesktopEditor.EditorApi;

namespace Garletor.DesktopEditor.Control.Support
{
	public static class ContainerNodeExtensions
	{
		public static T FindMatchingParent<T>(this IAbstractContainerNode containerNode)
			where T : class
		{
			while (containerNode != null)
			{
				var asMatching = containerNode as T;
				if (asMatching != null)
				{
					return asMatching;
				}

				containerNode = containerNode.Parent;
			}
			return null;
		}
	}
}
