using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Inx.Formatting
{
	/// <summary>
	/// The formatting items a formatting group holds under their names; null where it holds none.
	/// </summary>
	internal static class FormattingGroupExtensions
	{
		public static Bold BoldValue(this IFormattingGroup formatting)
		{
			return Item(formatting, Bold.Name) as Bold;
		}

		public static Italic ItalicValue(this IFormattingGroup formatting)
		{
			return Item(formatting, Italic.Name) as Italic;
		}

		public static FontName FontNameValue(this IFormattingGroup formatting)
		{
			return Item(formatting, FontName.Name) as FontName;
		}

		/// <summary>
		/// The language (plng) without its prefix.
		/// </summary>
		public static UnknownFormatting LanguageValue(this IFormattingGroup formatting)
		{
			return Item(formatting, FormattingRoutines.LanguageItemName) as UnknownFormatting;
		}

		/// <summary>
		/// The list type (bnlt) as the file writes it, e.g. "e_LTno".
		/// </summary>
		public static IFormattingItem ParagraphListElementValue(this IFormattingGroup formatting)
		{
			return Item(formatting, Directories.NativeAttributes.ParagraphListElement);
		}

		private static IFormattingItem Item(IFormattingGroup formatting, string name)
		{
			IFormattingItem item;
			return formatting != null && formatting.TryGetValue(name, out item) ? item : null;
		}
	}
}
