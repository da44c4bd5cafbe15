/*
 * Strips spaces and tabs from the start or end of a container's content and returns what was
 * removed. The search descends through the first (or last) child of each nested container until it
 * reaches a text node. That text node is changed in place.
 */
using System;
using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Services.Writer
{
	internal static class TagPairWhitespacesService
	{
		public static string GetLeadingWhitespaces(IAbstractMarkupDataContainer node)
		{
			while (true)
			{
				var firstChild = node.FirstOrDefault() as IText;
				if (firstChild != null)
				{
					var originalText = firstChild.Properties.Text;
					// Only spaces and tabs count; for example, " \tab" returns " \t" and leaves
					// "ab".
					var leadingWhitespaceCount = originalText.TakeWhile(c => (c == ' ' || c == '\t')).Count();
					var leadingWhitespace = originalText.Substring(0, leadingWhitespaceCount);
					firstChild.Properties.Text = originalText.Substring(leadingWhitespaceCount);

					return leadingWhitespace;
				}

				var containerChild = node.FirstOrDefault() as IAbstractMarkupDataContainer;
				if (containerChild == null)
				{
					break;
				}

				node = containerChild;
			}

			// Null, not an empty string, when an empty container or a non-text leaf is reached
			// first.
			return null;
		}

		public static string GetTrailingWhitespaces(IAbstractMarkupDataContainer node)
		{
			while (true)
			{
				var lastChild = node.LastOrDefault() as IText;
				if (lastChild != null)
				{
					var originalText = lastChild.Properties.Text;
					// Reverse counts from the end; for example, "ab  " gives 2, returns "  " and
					// leaves "ab". Text made entirely of spaces and tabs is returned whole and
					// left empty.
					var trailingWhitespaceCount = originalText.Reverse().TakeWhile(c => (c == ' ' || c == '\t')).Count();
					var trailingWhitespace = originalText.Substring(originalText.Length - trailingWhitespaceCount);
					lastChild.Properties.Text = originalText.Substring(0, originalText.Length - trailingWhitespaceCount);

					return trailingWhitespace;
				}

				var containerChild = node.LastOrDefault() as IAbstractMarkupDataContainer;
				if (containerChild == null)
				{
					break;
				}

				node = containerChild;
			}

			return null;
		}
	}
}
