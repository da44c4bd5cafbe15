/*
 * Prepares text for output. Non-breaking spaces become "&nbsp;". Text that starts its paragraph
 * also loses leading indentation of four columns or more.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Services.Writer
{
	internal static class WhitespaceProcessor
	{
		public static string ProcessWhiteSpaces(string input, IAbstractMarkupData markup)
		{
			input = input.Replace("\u00A0", "&nbsp;");
            if (!CheckIfItsFirstInParagraph(markup))
			{
				return input;
			}

			return RemoveTrailing(input);
		}

		/// <summary>
		/// Each space counts as one column and each tab as four. At four columns, all leading
		/// spaces and tabs are trimmed, so "  \tx" becomes "x" while "   x" is kept.
		/// </summary>
		private static string RemoveTrailing(string input)
		{
			var whitespaceCount = 0;
			foreach (var c in input)
			{
				if (c == ' ')
				{
					whitespaceCount++;
				}
				else if (c == '\t')
				{
					whitespaceCount += 4;
				}
				else
				{
					break;
				}

				if (whitespaceCount >= 4)
				{
					return input.TrimStart(' ', '\t');
				}
			}

			return input;
		}

		/// <summary>
		/// Walks up the parents while each level is at index 0, and returns true on reaching a
		/// paragraph.
		/// </summary>
		private static bool CheckIfItsFirstInParagraph(IAbstractMarkupData markup)
		{
			while (true)
			{
				if (markup.IndexInParent > 0)
				{
					return false;
				}

				if (markup.Parent is IParagraph)
				{
					return true;
				}

				markup = (IAbstractMarkupData)markup.Parent;
			}
		}
	}
}
