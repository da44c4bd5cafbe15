using System.Collections.Generic;
using Markdig.Syntax.Inlines;

namespace Garletor.FileTypeSupport.Filters.Markdown.Extensions
{
	internal static class ContainerInlineExtensions
	{
		/// <summary>
		/// Every inline under the container, each before its own children, in document order. The parser names an
		/// inline it keeps as a placeholder by its index in this list, and the writer finds it by the same index.
		/// </summary>
		public static List<Inline> FlattenInlines(this ContainerInline container)
		{
			var inlines = new List<Inline>();
			if (container != null)
			{
				AddChildren(container, inlines);
			}
			return inlines;
		}

		private static void AddChildren(ContainerInline container, List<Inline> inlines)
		{
			foreach (var child in container)
			{
				inlines.Add(child);
				if (child is ContainerInline childContainer)
				{
					AddChildren(childContainer, inlines);
				}
			}
		}
	}
}
