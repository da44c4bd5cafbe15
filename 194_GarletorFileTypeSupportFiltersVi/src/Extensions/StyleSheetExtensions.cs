/*
 * Looks up Visio style sheet sections by their IX index. Character, paragraph and tab collections
 * are each searched in order, and the first entry whose IX equals the requested value is returned.
 * If nothing matches, the result is null, so callers must handle a missing section.
 */
using Aspose.Diagram;

namespace Garletor.FileTypeSupport.Filters.Visio.Extensions 
{
	internal static class StyleSheetExtensions
	{
		/// <summary>
		/// Because System is not imported here, Char resolves to the Aspose.Diagram
		/// character-properties type, not System.Char.
		/// </summary>
		public static Char GetCorespondingTextStyleCharacterProperties(this StyleSheet styleSheet, int iXValue)
		{
			foreach (Char charProperty in styleSheet.Chars)
			{
				if (charProperty.IX == iXValue)
				{
					return charProperty;
				}
			}

			return null;
		}

		public static Para GetCorespondingTextStyleParagraphProperties(this StyleSheet styleSheet, int iXValue)
		{
			foreach (Para paraProperty in styleSheet.Paras)
			{
				if (paraProperty.IX == iXValue)
				{
					return paraProperty;
				}
			}

			return null;
		}

		/// <summary>
		/// Works like the two lookups above. For example, index 2 returns the first tab collection
		/// with IX 2, or null if there is none.
		/// </summary>
		public static TabCollection GetCorrespondingTextStyleTabProperties(this StyleSheet styleSheet, int tabCollectionIndex)
		{
			foreach (TabCollection paraTabCollectionProperty in styleSheet.TabsCollection)
			{
				if(paraTabCollectionProperty.IX == tabCollectionIndex)
				{
					return paraTabCollectionProperty;
				}
			}

			return null;
		}
	}
}
