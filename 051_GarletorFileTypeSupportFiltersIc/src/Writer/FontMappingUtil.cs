/*
 * Works out which font family the ICML writer emits for a style or a run of formatting, swapping
 * in a font from the configured font-mapping rules when the language matches the source or target
 * language. GetFontFamilyFromFormatting is a stateless path that resolves a family from a
 * formatting group and falls back to the current paragraph's font. The instance path has state and
 * needs a set order of calls. ProcessStyle runs first on a style tag and records the style name,
 * whether it is a character or paragraph style, and whether mapping applies.
 * ReplaceFontInParserdText and GetCurrentStylesFont then use that state.
 */
using System;
using System.Globalization;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Icml.Auxiliary;
using Garletor.FileTypeSupport.Filters.Icml.DynamicParser;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Icml.Writer
{
	internal sealed class FontMappingUtil
	{
		private readonly FontMappingSettings fontMappingSettings;
		private readonly StylesManager styleManager;
		private readonly FontStyleManager fontManager;
		/// <summary>
		/// Set by ProcessStyle and cleared after one replacement in ReplaceFontInParserdText, so
		/// later text of the same style is not remapped a second time.
		/// </summary>
		private bool isNeedMapping;
		private string currentStyle;
		/// <summary>
		/// Chooses whether GetFormattingOfCurrentStyle reads a character style or a paragraph
		/// style. It stays None until ProcessStyle runs, which makes that lookup return null.
		/// </summary>
		private Datacontainers.IcmlTags styleType;

		public FontMappingUtil(StylesManager styleManager)
		{
			this.styleManager = styleManager;
			this.fontMappingSettings = styleManager.FontMappingSettings;
			this.isNeedMapping = false;
			this.currentStyle = null;
			this.fontManager = styleManager.FontsManager;
			this.styleType = Datacontainers.IcmlTags.None;
		}

		/// <summary>
		/// The result can be null. That happens when there is no font, no Lang, and the character
		/// style either has no language outside source and target or defines its own font.
		/// </summary>
		public static string GetFontFamilyFromFormatting(IFormattingGroup formatting, StylesManager styleManager, string styleName)
		{
			// 1. 从 Formatting/Composite 中取出 FontName
			string familyName = null;
			if (formatting.ContainsKey(FontName.Name))
			{
				var val = formatting[FontName.Name].StringValue;
				familyName = styleManager.FontsManager.GetFontFamily(val);
			}

			// 2. 尝试从样式里取语言
			string lang = null;
			// A Lang on the formatting itself wins. The current paragraph's Lang is used only when
			// a font family was already found.
			if (formatting.ContainsKey("Lang"))
			{
				lang = formatting["Lang"].StringValue;
			}
			else if (!string.IsNullOrEmpty(familyName) 
						&& styleManager != null 
						&& styleManager.CurrentParagraphFormatting != null 
						&& styleManager.CurrentParagraphFormatting.ContainsKey("Lang"))
			{
				lang = styleManager.CurrentParagraphFormatting["Lang"].StringValue;
			}

			if (!string.IsNullOrEmpty(lang))
			{
				// In both branches a missing font falls back to the paragraph font. Only a mapping
				// language then looks for a replacement, and the original family is kept when no
				// rule matches.
				if (IsLanguageForFontmapping(lang, styleManager))
				{
					// 需要字体映射：如果没有字体，补默认
					if (string.IsNullOrEmpty(familyName))
					{
						familyName = GetFontFromParagraph(styleManager);
					}

					// 查找映射字体
					var mapped = GetMappedFont(familyName, styleManager);
					if (mapped != null)
					{
						familyName = mapped;
					}
				}
				else
				{
					// 返回语言不匹配字体映射条件时：字体为空则填默认
					if (string.IsNullOrEmpty(familyName))
					{
						familyName = GetFontFromParagraph(styleManager);
					}
				}
			}
			else
			{
				// 没有 Lang 时，再检查字符样式的 Lang
				if (string.IsNullOrEmpty(familyName))
				{
					IFormattingGroup charStyle = null;
					if (styleManager != null)
					{
						charStyle = styleManager.GetCharacterStyle(styleName);
					}

					if (charStyle != null && charStyle.ContainsKey("Lang"))
					{
						lang = charStyle["Lang"].StringValue;
					}

					// Falls back to the paragraph font only when the character style's language is
					// neither source nor target and the style defines no font of its own.
					if (!string.IsNullOrEmpty(lang)
						&& !IsLanguageForFontmapping(lang, styleManager)
						&& !charStyle.ContainsKey(FontName.Name))
					{
						familyName = GetFontFromParagraph(styleManager);
					}
				}
			}

			return familyName;
		}

		public static bool NeedsAdditionalJapaneseStyle(TagParser parser, StylesManager styleManager)
		{
			// The ordinal comparison means only the exact name "ja-JP" passes.
			return parser.IsJapaneseDocument 
				&& styleManager.SourceLanguage.Name.Equals("ja-JP", StringComparison.Ordinal);
		}

		/// <summary>
		/// If the tag carries no AppliedLanguage, the language stored on the named style is used.
		/// The "$ID/" prefix is stripped before LanguageUtil.IcmlToNet converts the name for
		/// comparison.
		/// </summary>
		public void ProcessStyle(string parsedText)
		{
			// 1) 拿到 AppliedLanguage
			var lang = StringHelper.AttributeValue(parsedText, "AppliedLanguage");
			lang = lang.Replace("$ID/", string.Empty);

			// 2) 拿到样式名
			currentStyle = StringHelper.AttributeValue(parsedText, "Name");

			// 3) 判断段落样式还是字符样式
			Datacontainers.IcmlTags type;
			// Any tag that does not start with "<CharacterStyle " is treated as a paragraph style.
			if (parsedText.StartsWith("<CharacterStyle ", StringComparison.Ordinal))
			{
				type = Datacontainers.IcmlTags.CharacterStyleStart;
				if (string.IsNullOrEmpty(lang))
				{
					var name = StringHelper.AttributeValue(parsedText, "Name");
					lang = styleManager.GetCharacterStyle(name).LanguageValue() ?? string.Empty;
				}
			}
			else
			{
				type = Datacontainers.IcmlTags.ParagraphStyleStart;
				if (string.IsNullOrEmpty(lang))
				{
					var name = StringHelper.AttributeValue(parsedText, "Name");
					lang = styleManager.GetParagraphFormatting(name).LanguageValue() ?? string.Empty;
				}
			}

			styleType = type;
			isNeedMapping = IsLanguageForFontmapping(LanguageUtil.IcmlToNet(lang), styleManager);
		}

		public string ReplaceFontInParserdText(string parsedText)
		{
			// 替换实质是检查是否有字体应该进行mapping
			// 只有字体在fontMapping列表中和fontMapping是和当前语言一致的才进行修改
			if (currentStyle != null && isNeedMapping)
			{
				parsedText                    = UpdateFontInParsedText(parsedText);
				isNeedMapping = false;
			}

			return parsedText;
		}

		/// <summary>
		/// Returns an AppliedFont element followed by a newline. It returns an empty string when
		/// the style has no font, or when mapping is required and GetMappedFont finds no rule,
		/// because the mapped null then replaces the original name. Unlike
		/// ReplaceFontInParserdText, it leaves isNeedMapping set.
		/// </summary>
		public string GetCurrentStylesFont()
		{
			// 根据映射规则，返回一个字体名
			string fontName = GetFontFamilyOfCurrentStyle();
			
			if (isNeedMapping)
			{
				fontName = GetMappedFont(fontName, styleManager);
			}

			if (!string.IsNullOrEmpty(fontName))
			{
				return string.Format(
					CultureInfo.InvariantCulture,
					"<AppliedFont type=\"string\">{0}</AppliedFont>{1}",
					fontName,
					Environment.NewLine
				);
			}
			
			return string.Empty;
		}

		private static string GetFontFromParagraph(StylesManager styleManager)
		{
			if (styleManager != null 
				&& styleManager.CurrentParagraphFormatting != null 
				&& styleManager.CurrentParagraphFormatting.ContainsKey(FontName.Name))
			{
				var fontValue = styleManager.CurrentParagraphFormatting[FontName.Name].StringValue;
				return styleManager.FontsManager.GetFontFamily(fontValue);
			}
			else
			{
				// Fixed default family, used when the current paragraph has no font.
				return "Minion Pro";
			}
		}

		/// <summary>
		/// Returns null when mapping is disabled or no rule applies. Rules are tried in order, and
		/// the first rule whose culture matches the target language and whose Font holds
		/// "&lt;AllFonts&gt;" or the given font wins.
		/// </summary>
		private static string GetMappedFont(string fontName, StylesManager styleManager)
		{
			if (!styleManager.FontMappingSettings.EnableFontMapping)
				return null;

			// 遍历所有映射规则
			foreach (var rule in styleManager.FontMappingSettings.FontMappingRules)
			{
				// 1. 先用 LanguageCultureName，如果有就直接使用；否则用 Lcid 转成 CultureInfo.Name
				string ruleCultureName = string.Empty;
				if (!string.IsNullOrEmpty(rule.LanguageCultureName))
				{
					ruleCultureName = rule.LanguageCultureName;  // 例如 "ja-JP"
				}
				else
				{
					// 尝试用 Lcid 创建
					try
					{
						// A rule without a culture name falls back to its Lcid. An Lcid that names
						// no culture skips only that rule.
						var ruleCulture = new CultureInfo(Convert.ToInt32(rule.Lcid, CultureInfo.InvariantCulture));
						ruleCultureName = ruleCulture.Name; // 例如 "ja-JP"
					}
					catch (CultureNotFoundException)
					{
						// lcid写错了就跳过
						continue;
					}
				}

				// 2. 只有当规则的 Culture.Name 和 styleManager.TargetLanguage.Name 相同，才考虑生效
				if (styleManager.TargetLanguage.Name == ruleCultureName)
				{
					// 3. 判断规则中的Font是否包含当前字体 or <AllFonts>
					bool fontMatches = false;
					if (rule.Font.Contains("<AllFonts>"))
					{
						fontMatches = true;
					}
					else if (!string.IsNullOrEmpty(fontName) && rule.Font.Contains(fontName))
					{
						fontMatches = true;
					}

					if (fontMatches)
					{
						// 检查应用字体
						styleManager.FontsManager.CheckFontNeedsToBeAdded(rule.ApplyFont);
						return rule.ApplyFont; // 找到并返回映射后的字体
					}
				}
			}

			return null; // 循环结束没找到
		}

		private static bool IsLanguageForFontmapping(string netSourcelang, StylesManager styleManager)
		{
			// Mapping applies when the language equals either the source or the target language.
			return LanguageUtil.IsEqualLanguages(netSourcelang, styleManager.SourceLanguage)
				   || LanguageUtil.IsEqualLanguages(netSourcelang, styleManager.TargetLanguage);
		}

		private string GetFontFamilyOfCurrentStyle()
		{
			// Returns null when there is no current style, no stored formatting, or no font entry.
			if (!string.IsNullOrEmpty(currentStyle))
			{
				var styleFormatting = this.GetFormattingOfCurrentStyle();
				if (styleFormatting != null && styleFormatting.ContainsKey(FontName.Name))
				{
					var fontValue = ((FontName)styleFormatting[FontName.Name]).Value;
					return styleManager.FontsManager.GetFontFamily(fontValue);
				}
			}

			return null;
		}

		private string UpdateFontInParsedText(string parsedText)
		{
			var styleFont = StringHelper.ExtractValue(parsedText);
			var mappedFont = GetMappedFont(styleFont, styleManager);
			if (mappedFont != null)
			{
				// string.Replace swaps every occurrence of the extracted value in the text, not
				// only the one inside the font attribute.
				parsedText = parsedText.Replace(styleFont, mappedFont);
			}

			return parsedText;
		}

		private IFormattingGroup GetFormattingOfCurrentStyle()
		{
			IFormattingGroup formatting = null;
			// With styleType None, neither branch runs and null is returned.
			if (styleType == Datacontainers.IcmlTags.CharacterStyleStart)
			{
				formatting = this.styleManager.GetCharacterStyle(this.currentStyle);
			}

			if (styleType == Datacontainers.IcmlTags.ParagraphStyleStart)
			{
				formatting = this.styleManager.GetParagraphFormatting(this.currentStyle);
			}

			return formatting;
		}
	}
}
