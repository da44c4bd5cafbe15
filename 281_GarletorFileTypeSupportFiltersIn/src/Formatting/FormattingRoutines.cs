using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Directories;
using Garletor.FileTypeSupport.Filters.Inx.Entities;
using Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Inx.Formatting
{
	/// <summary>
	/// Formatting between the file's attributes and the framework's formatting items. Font style (ptfs),
	/// font, size, underline, strikethrough, position, colour and language become the framework's items;
	/// every other formatting attribute is kept as an unknown item under its own name with its value as
	/// the file writes it, so that it can be written back. A text style range (txsr) holds its paragraph
	/// style (prst), character style (crst), character overrides and paragraph overrides.
	/// </summary>
	internal static class FormattingRoutines
	{
		/// <summary>
		/// The name of the item that holds the language (plng) without its prefix.
		/// </summary>
		public const string LanguageItemName = "Language";

		/// <summary>
		/// What ends a paragraph in story text: the paragraph separator, or a carriage return as
		/// character or as character reference.
		/// </summary>
		public static readonly string[] ParagraphDelim = { "\u2029", "&#xd;", "\r" };

		private const string FullTagName = "cf";

		/// <summary>
		/// Attributes that name the element, its styles or its place, not its formatting.
		/// </summary>
		private static readonly HashSet<string> NonFormattingAttributes = new HashSet<string>
		{
			NativeAttributes.Self, NativeAttributes.Name, NativeAttributes.BaseStyle, NativeAttributes.ParagraphStyle,
			NativeAttributes.CharacterStyle, NativeAttributes.StoryOffset, NativeAttributes.KeyBoardShortcut,
			NativeAttributes.NextParagraph, "apCt", "imex", "pcnt"
		};

		/// <summary>
		/// The attributes that format characters; any other formatting attribute of a text style range
		/// formats its paragraph.
		/// </summary>
		private static readonly HashSet<string> CharacterAttributes = new HashSet<string>
		{
			NativeAttributes.Font, NativeAttributes.FontStyle, NativeAttributes.FontSize, NativeAttributes.TextPosition,
			NativeAttributes.Capitalizationmode, NativeAttributes.StrikeThrough, NativeAttributes.StrikeThroughType,
			NativeAttributes.Underline, NativeAttributes.UnderlineType, NativeAttributes.Kerning, NativeAttributes.PairKerning,
			NativeAttributes.Leading, NativeAttributes.Tracking, NativeAttributes.Skew, NativeAttributes.BaseLineShift,
			NativeAttributes.FillColor, NativeAttributes.FillTint, NativeAttributes.Language, NativeAttributes.Ligatures,
			NativeAttributes.CharacterRotation, NativeAttributes.HorizontalScale, NativeAttributes.VerticalScale,
			NativeAttributes.NoBreak, NativeAttributes.DiscretionaryLigatures, NativeAttributes.Fractions,
			NativeAttributes.Ordinal, NativeAttributes.Swash, NativeAttributes.TitlingAlternates,
			NativeAttributes.ContextualAlternates, NativeAttributes.SlashedZero, NativeAttributes.StylisticSets,
			NativeAttributes.PositionalForms, NativeAttributes.FigureStyle, NativeAttributes.OverlapSwash,
			NativeAttributes.StylisticAlternate, NativeAttributes.JustificationAlternate, NativeAttributes.StretchedAlternate,
			NativeAttributes.LineColor
		};

		/// <summary>
		/// The formatting of a style or text style range tag, its styles left out.
		/// </summary>
		public static IFormattingGroup CreateFormatting(string tagText, StyleManager styleManager)
		{
			return CreateFormatting(tagText, styleManager, attribute => !NonFormattingAttributes.Contains(attribute));
		}

		/// <summary>
		/// The character style (crst) of a text style range, as the file writes it (e.g. "o_u7a"); null
		/// when it names none.
		/// </summary>
		public static string GetCharacterStyle(string tagText)
		{
			return tagText == null ? null : StringHelper.AttributeValue(tagText, NativeAttributes.CharacterStyle, false);
		}

		/// <summary>
		/// The paragraph style (prst) of a text style range, as the file writes it.
		/// </summary>
		public static string GetParagraphStyle(string tagText)
		{
			return tagText == null ? null : StringHelper.AttributeValue(tagText, NativeAttributes.ParagraphStyle, false);
		}

		/// <summary>
		/// The paragraph attributes of a text style range ("paln=\"e_cent\" spaf=\"U_6\""), or null when
		/// it has none.
		/// </summary>
		public static string GetParagraphOverrides(string tagText)
		{
			var overrides = StringHelper.AttributeValues(tagText)
				.Where(attribute => !NonFormattingAttributes.Contains(attribute.Key) && !CharacterAttributes.Contains(attribute.Key))
				.ToList();
			if (overrides.Count == 0)
			{
				return null;
			}

			return StringHelper.MetaDataToAttributeList(overrides).TrimStart();
		}

		/// <summary>
		/// Whether a text style range sets any character formatting of its own.
		/// </summary>
		public static bool ContainsCharacterOverride(string tagText)
		{
			return StringHelper.ContainsAnyAttributes(tagText, CharacterAttributes);
		}

		/// <summary>
		/// The font a text style range is in: its own, else its character style's, else its paragraph
		/// style's; null when none names one.
		/// </summary>
		public static FontName GetFontNameFromCurrentFormatting(string tagText, StyleManager styleManager)
		{
			string font = StringHelper.AttributeValue(tagText, NativeAttributes.Font, true);
			if (!string.IsNullOrEmpty(font))
			{
				return new FontName(FromFileText(font));
			}

			FontName fontName = styleManager.GetCharacterFormatting(GetCharacterStyle(tagText)).FontNameValue();
			return fontName ?? styleManager.GetParagraphFormatting(GetParagraphStyle(tagText)).FontNameValue();
		}

		/// <summary>
		/// The tag pair a text style range's character formatting is shown as: its character style's
		/// formatting with its own character attributes over it, less what the paragraph has in common
		/// (given when the paragraph's parts are minimized). Null when nothing is left to show and the range
		/// is in the document's default character style.
		/// </summary>
		public static TagPairDescription GenerateFormattingDescription(string tagText, StyleManager styleManager, IFormattingGroup commonFormatting, string commonCharacterStyle)
		{
			string characterStyle = GetCharacterStyle(tagText);
			IFormattingGroup formatting = new FormattingGroup();
			if (characterStyle != null && characterStyle != commonCharacterStyle)
			{
				IFormattingGroup styleFormatting = styleManager.GetCharacterFormatting(characterStyle);
				if (styleFormatting != null)
				{
					formatting.OverrideWith(styleFormatting);
				}
			}

			formatting.OverrideWith(CreateFormatting(tagText, styleManager, attribute => CharacterAttributes.Contains(attribute)));
			if (commonFormatting != null)
			{
				formatting = FormattingMinusStyle(formatting, commonFormatting, false);
			}

			bool isDefaultStyle = characterStyle == null || StringHelper.RemovePrefix(characterStyle) == styleManager.DefaultCharStyle;
			if (formatting.Count == 0 && isDefaultStyle)
			{
				return null;
			}

			return new TagPairDescription(formatting, "<" + FullTagName + GetFormattingAttributes(formatting, null) + ">")
			{
				ShortTag = FullTagName,
				CloseTag = "</" + FullTagName + ">"
			};
		}

		/// <summary>
		/// The formatting of the containers one over the other, the last on top; null when there are none.
		/// </summary>
		public static IFormattingGroup SumFormatting(IList<FormattingContainer> containers)
		{
			if (containers == null || containers.Count == 0)
			{
				return null;
			}

			IFormattingGroup sum = new FormattingGroup();
			foreach (FormattingContainer container in containers)
			{
				if (container.Formatting != null)
				{
					sum.OverrideWith(container.Formatting);
				}
			}

			return sum;
		}

		/// <summary>
		/// The formatting without what the style already gives it. With removeNegatives, a switch that is
		/// off (no bold, no underline, …) goes as well where the style does not turn it on.
		/// </summary>
		public static IFormattingGroup FormattingMinusStyle(IFormattingGroup formatting, IFormattingGroup style, bool removeNegatives)
		{
			if (formatting == null || style == null)
			{
				return formatting;
			}

			var result = (IFormattingGroup)formatting.Clone();
			foreach (var item in formatting)
			{
				IFormattingItem styleItem;
				bool inStyle = style.TryGetValue(item.Key, out styleItem);
				if (inStyle && Equals(styleItem, item.Value))
				{
					result.Remove(item.Key);
				}
				else if (removeNegatives && item.Value is AbstractBooleanFormatting switchItem && !switchItem.Value
					&& !(inStyle && styleItem is AbstractBooleanFormatting styleSwitch && styleSwitch.Value))
				{
					result.Remove(item.Key);
				}
			}

			return result;
		}

		/// <summary>
		/// The formatting as attributes of a text style range (" ptfs=\"c_Bold\" ptsz=\"U_12\""), each
		/// with a space before it; attributes the paragraph overrides already set are left out.
		/// </summary>
		public static string GetFormattingAttributes(IFormattingGroup formatting, string paragraphOverrides)
		{
			if (formatting == null)
			{
				return string.Empty;
			}

			var attributes = new List<KeyValuePair<string, string>>();
			string fontStyle = GetFontStyle(formatting);
			if (fontStyle != null)
			{
				attributes.Add(Attribute(NativeAttributes.FontStyle, "c_" + fontStyle));
			}

			foreach (IFormattingItem item in formatting.Values)
			{
				switch (item)
				{
					case Bold _:
					case Italic _:
					case TextColor _:
						break;
					case FontName font:
						attributes.Add(Attribute(NativeAttributes.Font, "c_" + ToFileText(font.Value)));
						break;
					case FontSize size:
						attributes.Add(Attribute(NativeAttributes.FontSize, "U_" + size.Value.ToString(CultureInfo.InvariantCulture)));
						break;
					case Underline underline:
						attributes.Add(Attribute(NativeAttributes.Underline, underline.Value ? "b_t" : "b_f"));
						break;
					case Strikethrough strikethrough:
						attributes.Add(Attribute(NativeAttributes.StrikeThrough, strikethrough.Value ? "b_t" : "b_f"));
						break;
					case TextPosition position:
						attributes.Add(Attribute(NativeAttributes.TextPosition, ToFilePosition(position.Value)));
						break;
					case UnknownFormatting unknown:
						if (unknown.FormattingName == LanguageItemName)
						{
							attributes.Add(Attribute(NativeAttributes.Language, (unknown.Value == "[No Language]" ? "c_" : "k_") + unknown.Value));
						}
						else if (unknown.FormattingName != NativeAttributes.FontStyle || fontStyle == null)
						{
							attributes.Add(Attribute(unknown.FormattingName, unknown.Value));
						}
						break;
				}
			}

			return StringHelper.MetaDataToAttributeList(attributes.Where(attribute =>
				attribute.Key != "CommonFormatting" && (paragraphOverrides == null || StringHelper.AttributeValue(paragraphOverrides, attribute.Key, false) == null)));
		}

		/// <summary>
		/// A style that turns on bold only takes the parent's italic off: the font style names both.
		/// </summary>
		public static void ConsiderItalicInBaseFormatting(IFormattingGroup styleFormatting, IFormattingGroup parentFormatting)
		{
			if (parentFormatting.ItalicValue() != null)
			{
				styleFormatting[Italic.Name] = new Italic(false);
			}
		}

		/// <summary>
		/// A style that turns on italic only takes the parent's bold off.
		/// </summary>
		public static void ConsiderBoldInBaseFormatting(IFormattingGroup styleFormatting, IFormattingGroup parentFormatting)
		{
			if (parentFormatting.BoldValue() != null)
			{
				styleFormatting[Bold.Name] = new Bold(false);
			}
		}

		private static IFormattingGroup CreateFormatting(string tagText, StyleManager styleManager, Func<string, bool> isTaken)
		{
			IFormattingGroup formatting = new FormattingGroup();
			if (tagText == null)
			{
				return formatting;
			}

			foreach (var attribute in StringHelper.AttributeValues(tagText))
			{
				if (isTaken(attribute.Key))
				{
					AddItems(formatting, attribute.Key, attribute.Value, styleManager);
				}
			}

			return formatting;
		}

		private static void AddItems(IFormattingGroup formatting, string name, string value, StyleManager styleManager)
		{
			switch (name)
			{
				case NativeAttributes.FontStyle:
					if (!AddFontStyle(formatting, FromFileText(value.RemovePrefix())))
					{
						formatting.Add(new UnknownFormatting(name, value));
					}
					return;
				case NativeAttributes.Font:
					formatting.Add(new FontName(FromFileText(value.RemovePrefix())));
					return;
				case NativeAttributes.FontSize:
					formatting.Add(new FontSize(StringHelper.FloatFromAttribute(value)));
					return;
				case NativeAttributes.Underline:
					formatting.Add(new Underline(value == "b_t"));
					return;
				case NativeAttributes.StrikeThrough:
					formatting.Add(new Strikethrough(value == "b_t"));
					return;
				case NativeAttributes.TextPosition:
					TextPosition.SuperSub? position = FromFilePosition(value);
					if (position != null)
					{
						formatting.Add(new TextPosition(position.Value));
						return;
					}
					break;
				case NativeAttributes.FillColor:
					TextColor color = styleManager == null ? null : styleManager.GetColorById(value.RemovePrefix());
					if (color != null)
					{
						formatting.Add((IFormattingItem)color.Clone());
					}
					break;
				case NativeAttributes.Language:
					formatting.Add(new UnknownFormatting(LanguageItemName, value.RemovePrefix()));
					return;
			}

			formatting.Add(new UnknownFormatting(name, value));
		}

		/// <summary>
		/// Bold and italic from a font style name ("Bold", "Bold Italic", "Regular"); false when the name
		/// says neither (a font's own style such as "Condensed").
		/// </summary>
		private static bool AddFontStyle(IFormattingGroup formatting, string fontStyle)
		{
			bool bold = fontStyle.IndexOf("Bold", StringComparison.OrdinalIgnoreCase) >= 0;
			bool italic = fontStyle.IndexOf("Italic", StringComparison.OrdinalIgnoreCase) >= 0
				|| fontStyle.IndexOf("Oblique", StringComparison.OrdinalIgnoreCase) >= 0;
			if (bold || italic)
			{
				if (bold)
				{
					formatting.Add(new Bold(true));
				}

				if (italic)
				{
					formatting.Add(new Italic(true));
				}

				return true;
			}

			if (fontStyle == "Regular" || fontStyle == "Roman" || fontStyle == "Plain" || fontStyle == "Normal")
			{
				formatting.Add(new Bold(false));
				formatting.Add(new Italic(false));
				return true;
			}

			return false;
		}

		private static string GetFontStyle(IFormattingGroup formatting)
		{
			Bold bold = formatting.BoldValue();
			Italic italic = formatting.ItalicValue();
			if (bold == null && italic == null)
			{
				return null;
			}

			bool isBold = bold != null && bold.Value;
			bool isItalic = italic != null && italic.Value;
			if (isBold && isItalic)
			{
				return "Bold Italic";
			}

			return isBold ? "Bold" : isItalic ? "Italic" : "Regular";
		}

		private static TextPosition.SuperSub? FromFilePosition(string value)
		{
			switch (value)
			{
				case "e_sprs":
				case "e_osps":
					return TextPosition.SuperSub.Superscript;
				case "e_sbsc":
				case "e_osbs":
					return TextPosition.SuperSub.Subscript;
				case "e_norm":
					return TextPosition.SuperSub.Normal;
				default:
					return null;
			}
		}

		private static string ToFilePosition(TextPosition.SuperSub position)
		{
			switch (position)
			{
				case TextPosition.SuperSub.Superscript:
					return "e_sprs";
				case TextPosition.SuperSub.Subscript:
					return "e_sbsc";
				default:
					return "e_norm";
			}
		}

		/// <summary>
		/// An attribute's text as the file writes it (underscores as ~sep~, markup characters as
		/// entities) made plain.
		/// </summary>
		private static string FromFileText(string value)
		{
			return value.SepToUnderscore().XmlTagsToText();
		}

		private static string ToFileText(string value)
		{
			return value.TextToXmlTags().UnderscoreToSep();
		}

		private static KeyValuePair<string, string> Attribute(string name, string value)
		{
			return new KeyValuePair<string, string>(name, value);
		}
	}
}
