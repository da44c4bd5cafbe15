/*
 * Counts how many times a character repeats from a Markdig slice's Start; the ref variant also
 * moves the caller's Start past that run.
 */
using Markdig.Helpers;

namespace Garletor.FileTypeSupport.Filters.Markdown.Extensions
{
	internal static class StringSliceExtensions
	{
		internal static int CountConsecutiveCharacterFromStart(this StringSlice slice, char matchChar)
		{
			string text = slice.Text;
			int sliceEnd = slice.End;

			int currentIndex = slice.Start;
			// End is inclusive and the text length is a second bound; the unsigned cast also ends
			// the loop at a negative index. Example: "**a" with Start 0, End 2 and '*' gives 2.
			for (; currentIndex <= sliceEnd &&
			       (uint)currentIndex < (uint)text.Length &&
			       text[currentIndex] == matchChar; currentIndex++)
			{
				//skip characters we don't need to do anything here		
			}

			return currentIndex - slice.Start;
		}

		internal static int CountAndSkipCharacter(this ref StringSlice slice, char matchChar)
		{
			var consecutiveCharacterCount = slice.CountConsecutiveCharacterFromStart(matchChar);

			slice.Start += consecutiveCharacterCount;

			return consecutiveCharacterCount;
		}
	}
}
