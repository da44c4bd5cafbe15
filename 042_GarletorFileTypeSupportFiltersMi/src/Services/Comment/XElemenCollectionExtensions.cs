/*
 * Extension methods that change each XElement of a sequence in place.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Comment
{
	internal static class XElemenCollectionExtensions
	{
		public static void MoveNodeToRootNamespace(this IEnumerable<XElement> nodes, XElement root)
		{
			foreach (var node in nodes)
			{
				// The local name is kept and the namespace comes from the root. For example, "p"
				// in another namespace becomes "p" in the root's namespace.
				node.Name = root.Name.Namespace + node.Name.LocalName;
			}
		}

		public static void RemoveNamespaceDeclaration(this IEnumerable<XElement> nodes)
		{
			foreach (var node in nodes)
			{
				// Only the first namespace-declaration attribute of each node is removed, and
				// nodes without one are skipped.
				var attributeToDelete = node.Attributes().FirstOrDefault(attr => attr.IsNamespaceDeclaration);
				if (attributeToDelete != null)
				{
					attributeToDelete.Remove();
				}
			}
		}
	}
}
