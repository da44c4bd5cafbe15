/*
 * Turns a formatting type the user applied into two forms: the native cf tag written into the
 * file, and the formatting group shown in the editor. Bold, italic and underline map to framework
 * formatting with a true or false value, and the positions map to text position. Letter case has
 * no framework type, so it is kept as unknown formatting under the capm name. The two methods
 * should be changed together, so that the tag and the shown formatting agree.
 */
using Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Inx.Entities
{
	/// <summary>
	/// The tag and the formatting of the formatting the user can apply through quick tags and quick
	/// inserts. Letter case is kept as the file's capitalization mode (capm).
	/// </summary>
	public static class UserFormattingTypeExtensions
	{
		/// <summary>
		/// The native attribute name under which letter case is kept, with its values e_norm,
		/// e_caps and e_smcp.
		/// </summary>
		private const string CapitalizationMode = "capm";

		public static string GetTagContent(this UserFormattingType formattingType)
		{
			switch (formattingType)
			{
				case UserFormattingType.Bold:
					return "<cf bold=\"true\">";
				case UserFormattingType.Italic:
					return "<cf italic=\"true\">";
				case UserFormattingType.Underline:
					return "<cf underline=\"true\">";
				case UserFormattingType.Subscript:
					return "<cf position=\"subscript\">";
				case UserFormattingType.Superscript:
					return "<cf position=\"superscript\">";
				case UserFormattingType.NoBold:
					return "<cf bold=\"false\">";
				case UserFormattingType.NoItalic:
					return "<cf italic=\"false\">";
				case UserFormattingType.NoUnderline:
					return "<cf underline=\"false\">";
				case UserFormattingType.NormalPosition:
					return "<cf position=\"normal\">";
				case UserFormattingType.NormalCase:
					return "<cf case=\"normal\">";
				case UserFormattingType.UpperCase:
					return "<cf case=\"uppercase\">";
				// SmallCaps and any value not listed above both get the small caps tag.
				default:
					return "<cf case=\"smallcaps\">";
			}
		}

		public static IFormattingGroup CreateFormatting(this UserFormattingType formattingType)
		{
			IFormattingGroup formatting = new FormattingGroup();
			switch (formattingType)
			{
				case UserFormattingType.Bold:
				case UserFormattingType.NoBold:
					// One case serves both the type and its negation. For example, NoBold gives
					// Bold(false), which turns off bold that was inherited.
					formatting.Add(new Bold(formattingType == UserFormattingType.Bold));
					break;
				case UserFormattingType.Italic:
				case UserFormattingType.NoItalic:
					formatting.Add(new Italic(formattingType == UserFormattingType.Italic));
					break;
				case UserFormattingType.Underline:
				case UserFormattingType.NoUnderline:
					formatting.Add(new Underline(formattingType == UserFormattingType.Underline));
					break;
				case UserFormattingType.Subscript:
					formatting.Add(new TextPosition(TextPosition.SuperSub.Subscript));
					break;
				case UserFormattingType.Superscript:
					formatting.Add(new TextPosition(TextPosition.SuperSub.Superscript));
					break;
				case UserFormattingType.NormalPosition:
					formatting.Add(new TextPosition(TextPosition.SuperSub.Normal));
					break;
				case UserFormattingType.NormalCase:
					// Case is stored as unknown formatting with the native capm value, so it is
					// written back unchanged.
					formatting.Add(new UnknownFormatting(CapitalizationMode, "e_norm"));
					break;
				case UserFormattingType.UpperCase:
					formatting.Add(new UnknownFormatting(CapitalizationMode, "e_caps"));
					break;
				case UserFormattingType.SmallCaps:
					formatting.Add(new UnknownFormatting(CapitalizationMode, "e_smcp"));
					break;
			}

			return formatting;
		}
	}
}
