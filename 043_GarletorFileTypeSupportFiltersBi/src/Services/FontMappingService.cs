/*
 * Converts a parsed MIF Font into a framework tag pair for a "cf" character-formatting span, and
 * converts that span's metadata back into a Font. GetTagPairForFont builds the start-tag text with
 * one attribute per set property, attaches a display formatting group from GetFormattingGroupFor,
 * and stores each property as "Nfa_"-prefixed metadata. GetFontFromTagProperties rebuilds a Font
 * from that metadata, so the keys written in AddMetadataForFont and read in GetFontFrom must stay
 * in step. GetFormattingGroupFor first merges the font with its catalog entry and resolves colors
 * through the context's color catalog.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Font;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services
{
	internal class FontMappingService
	{
		#region Constants

		/// <summary>
		/// Leading space lets attributes be appended one after another; for example, name "size"
		/// and value "12" append ` size="12"`.
		/// </summary>
		private const string TagAttributeFormat = " {0}=\"{1}\"";

		#endregion

		#region TagPair

		/// <summary>
		/// The start tag text is "&lt;cf", then the attributes, then "&gt;". For example, a font
		/// with only FSize "12" and FStrike true gives `&lt;cf size="12" strikethrough="on"&gt;`,
		/// and the end tag is always "&lt;/cf&gt;".
		/// </summary>
		public ITagPair GetTagPairForFont(Font font, GarletorFrameworkService garletorFrameworkService, MifObjectModelContext mifObjectModelContext)
		{
			StringBuilder cfTag = new StringBuilder("<cf");
			AddTagAttributesForFont(font, cfTag);
			cfTag.Append(">");
			IStartTagProperties startTagProperties = garletorFrameworkService.CreateStartTagProperties(cfTag.ToString());
			{
				startTagProperties.Formatting = GetFormattingGroupFor(font, garletorFrameworkService, mifObjectModelContext);
				startTagProperties.DisplayText = "cf";
				startTagProperties.SegmentationHint = SegmentationHint.Include;
				startTagProperties.CanHide = true;
			}
			// Metadata is set on the start tag only, so GetFontFromTagProperties recovers the font
			// from start tag properties.
			AddMetadataForFont(font, startTagProperties);

			IEndTagProperties endTagProperties = garletorFrameworkService.CreateEndTagProperties("</cf>");
			{
				endTagProperties.DisplayText = "cf";
				endTagProperties.CanHide = true;
			}

			return garletorFrameworkService.CreateTagPair(startTagProperties, endTagProperties);
		}

		/// <summary>
		/// Attribute order follows the sequence of checks. String properties are skipped when null
		/// or empty, and nullable ones when null. Family, color, style name and background color
		/// are MIF-unescaped, while size, case and language are copied as they are.
		/// </summary>
		private void AddTagAttributesForFont(Font font, StringBuilder tagContent)
		{
			if (!String.IsNullOrEmpty(font.FFamily))
				AddAttribute(tagContent, "font", font.FFamily.UnescapeFromMif());
			if (!String.IsNullOrEmpty(font.FColor))
				AddAttribute(tagContent, "fontcolor", font.FColor.UnescapeFromMif());
			if (!String.IsNullOrEmpty(font.FSize))
				AddAttribute(tagContent, "size", font.FSize);
			// Weight and angle are reduced to on/off here; their full enum names are kept in
			// metadata under "FWeight" and "FAngle".
			if (font.FWeight != null)
				AddOnOffAttribute(tagContent, "bold", font.FWeight.Value.ShouldTagAttributeBeOn());
			if (font.FAngle != null)
				AddOnOffAttribute(tagContent, "italic", font.FAngle.Value.ShouldTagAttributeBeOn());
			if (font.FStrike != null)
				AddOnOffAttribute(tagContent, "strikethrough", font.FStrike.Value);
			if (font.FPosition != null)
				AddPositionAttribute(tagContent, font.FPosition.Value);
			if (font.FUnderlining != null)
				AddAttribute(tagContent, "underline", font.FUnderlining.ToString());
			if (font.FCase != null)
				AddAttribute(tagContent, "case", font.FCase);
			if (!String.IsNullOrEmpty(font.FTag))
				AddAttribute(tagContent, "stylename", font.FTag.UnescapeFromMif());
			if (!String.IsNullOrEmpty(font.FBackgroundColor))
				AddAttribute(tagContent, "backgroundcolor", font.FBackgroundColor.UnescapeFromMif());
			if (!String.IsNullOrEmpty(font.FLanguage))
				AddAttribute(tagContent, "language", font.FLanguage);

			//Need to include custom content if they exist
			if (font.OtherEntities.Any())
				AddAttribute(tagContent, "nfa", "true");
		}

		private void AddAttribute(StringBuilder tagContentBuilder, string name, string value)
		{
			tagContentBuilder.AppendFormat(CultureInfo.InvariantCulture, TagAttributeFormat, name, value);
		}

		private void AddOnOffAttribute(StringBuilder tagContentBuilder, string name, bool isOn)
		{
			tagContentBuilder.AppendFormat(CultureInfo.InvariantCulture, TagAttributeFormat, name, isOn ? "on" : "off");
		}

		/// <summary>
		/// Only these three positions produce an attribute; any other FPosition value adds nothing
		/// to the tag.
		/// </summary>
		private void AddPositionAttribute(StringBuilder tagContents, FPosition position)
		{
			switch (position)
			{
				case FPosition.FNormal:
					AddOnOffAttribute(tagContents, "normalposition", true);
					break;
				case FPosition.FSuperscript:
					AddOnOffAttribute(tagContents, "superscript", true);
					break;
				case FPosition.FSubscript:
					AddOnOffAttribute(tagContents, "subscript", true);
					break;
			}
		}
		#endregion

		#region Metadata

		/// <summary>
		/// Values are stored raw rather than MIF-unescaped, and enums and bools are stored through
		/// ToString so that GetFontFrom can parse them back. Each key gets the "Nfa_" prefix
		/// through AddFontMetadata.
		/// </summary>
		private void AddMetadataForFont(Font font, IMetaDataContainer metaDataContainer)
		{
			if (!String.IsNullOrEmpty(font.FTag))
				AddFontMetadata(metaDataContainer, "stylename", font.FTag);

			if (font.FWeight != null)
				AddFontMetadata(metaDataContainer, "FWeight", font.FWeight.ToString());

			if (font.FAngle != null)
				AddFontMetadata(metaDataContainer, "FAngle", font.FAngle.ToString());

			if (!String.IsNullOrEmpty(font.FSize))
				AddFontMetadata(metaDataContainer, "size", font.FSize);

			if (font.FUnderlining != null)
				AddFontMetadata(metaDataContainer, "underline", font.FUnderlining.Value.ToString());

			if (!String.IsNullOrEmpty(font.FCase))
				AddFontMetadata(metaDataContainer, "case", font.FCase);

			if (font.FStrike != null)
				AddFontMetadata(metaDataContainer, "strikethrough", font.FStrike.Value.ToString());

			if (font.FPosition != null)
				AddFontMetadata(metaDataContainer, "position", font.FPosition.Value.ToString());

			if (!String.IsNullOrEmpty(font.FColor))
				AddFontMetadata(metaDataContainer, "fontcolor", font.FColor);

			if (!String.IsNullOrEmpty(font.FBackgroundColor))
				AddFontMetadata(metaDataContainer, "backgroundcolor", font.FBackgroundColor);

			if (!String.IsNullOrEmpty(font.FFamily))
				AddFontMetadata(metaDataContainer, "font", font.FFamily);

			if (!String.IsNullOrEmpty(font.FLanguage))
				AddFontMetadata(metaDataContainer, "language", font.FLanguage);

			// Extra entities share the "Nfa_" prefix, and on reading, any prefixed key left over
			// after the known names are removed becomes an OtherEntities entry again.
			foreach (KeyValuePair<string, string> pair in font.OtherEntities)
			{
				AddFontMetadata(metaDataContainer, pair.Key, pair.Value);
			}
		}

		private void AddFontMetadata(IMetaDataContainer container, string attributeName, string value)
		{
			container.SetMetaData("Nfa_" + attributeName, value);
		}

		/// <summary>
		/// Returns null when no metadata key starts with "Nfa_", so tags not produced by
		/// GetTagPairForFont yield no font.
		/// </summary>
		public Font GetFontFromTagProperties(IAbstractTagProperties properties)
		{
			Dictionary<string, string> metaData = properties.MetaData.ToDictionary(x => x.Key, x => x.Value);
			bool containsFontMetaData = metaData.Keys.Any(key => key.StartsWith("Nfa_", StringComparison.Ordinal));
			if (containsFontMetaData)
			{
				return GetFontFrom(metaData);
			}

			return null;
		}

		/// <summary>
		/// Each known key is removed as it is read, so the final loop sees only unknown prefixed
		/// keys. For example, "Nfa_X" becomes OtherEntities["X"]. Enum.Parse and bool.Parse throw
		/// on a value that is not a valid name or boolean string, but the ToString output written
		/// by AddMetadataForFont parses back.
		/// </summary>
		private Font GetFontFrom(Dictionary<string, string> metadata)
		{
			Font retval = new Font();
			string value;
			if (TryGetAndRemoveNfa(metadata, "stylename", out value))
				retval.FTag = value;
			string fWeight;
			if (TryGetAndRemoveNfa(metadata, "FWeight", out fWeight))
				retval.FWeight = (FWeight) Enum.Parse(typeof (FWeight), fWeight);
			string fAngle;
			if (TryGetAndRemoveNfa(metadata, "FAngle", out fAngle))
				retval.FAngle = (FAngle)Enum.Parse(typeof(FAngle), fAngle);
			string size;
			if (TryGetAndRemoveNfa(metadata, "size", out size))
				retval.FSize = size;
			string underline;
			if (TryGetAndRemoveNfa(metadata, "underline", out underline))
				retval.FUnderlining = (FUnderlining) Enum.Parse(typeof (FUnderlining), underline);
			string case_;
			if (TryGetAndRemoveNfa(metadata, "case", out case_))
				retval.FCase = case_;
			string strikethrough;
			if (TryGetAndRemoveNfa(metadata, "strikethrough", out strikethrough))
				retval.FStrike = bool.Parse(strikethrough);
			string position;
			if (TryGetAndRemoveNfa(metadata, "position", out position))
				retval.FPosition = (FPosition)Enum.Parse(typeof(FPosition), position);
			string fontcolor;
			if (TryGetAndRemoveNfa(metadata, "fontcolor", out fontcolor))
				retval.FColor = fontcolor;
			string backgroundcolor;
			if (TryGetAndRemoveNfa(metadata, "backgroundcolor", out backgroundcolor))
				retval.FBackgroundColor = backgroundcolor;
			string font;
			if (TryGetAndRemoveNfa(metadata, "font", out font))
				retval.FFamily = font;
			string language;
			if (TryGetAndRemoveNfa(metadata, "language", out language))
				retval.FLanguage = language;

			foreach (KeyValuePair<string, string> keyValuePair in metadata)
			{
				// Keys are added with the Nfa_ prefix removed, matching the bare keys read from the
				// font when storing.
				if (keyValuePair.Key.StartsWith("Nfa_", StringComparison.Ordinal))
					retval.OtherEntities.Add(keyValuePair.Key.Substring("Nfa_".Length), keyValuePair.Value);
			}

			return retval;
		}

		/// <summary>
		/// Removing the key on a hit keeps the known property from also being added as an extra
		/// entity in GetFontFrom.
		/// </summary>
		private bool TryGetAndRemoveNfa(Dictionary<string, string> metadata, string name, out string value)
		{
			string fullname = "Nfa_" + name;
			if (metadata.TryGetValue(fullname, out value))
			{
				metadata.Remove(fullname);
				return true;
			}

			return false;
		}
		#endregion

		#region Formatting

		/// <summary>
		/// Returns an empty group for a null font. When FTag matches a font in the context's
		/// catalog, a clone of that entry takes the given font's properties through
		/// ApplyPropertiesFrom, so settings from the catalog style fill in what the span leaves
		/// unset. Without a match, the font is used as it is.
		/// </summary>
		public IFormattingGroup GetFormattingGroupFor(Font font, GarletorFrameworkService garletorFrameworkService, MifObjectModelContext mifObjectModelContext)
		{
			IFormattingGroup formattingGroup = garletorFrameworkService.CreateFormattingGroup();
			if (font == null)
				return formattingGroup;

			if (!string.IsNullOrEmpty(font.FTag))
			{
				var fontFromCatalog = mifObjectModelContext.FontCatalog.FirstOrDefault(f => f.FTag == font.FTag)?.Clone();
				fontFromCatalog?.ApplyPropertiesFrom(font);
				font = fontFromCatalog ?? font;
			}

			IFormattingItem fweightItem = font.FWeight?.CreateFormattingItem(garletorFrameworkService);
			if (fweightItem != null)
			{
				formattingGroup.Add(fweightItem);
			}
			IFormattingItem fangleItem = font.FAngle?.CreateFormattingItem(garletorFrameworkService);
			if (fangleItem != null)
			{
				formattingGroup.Add(fangleItem);
			}
			if (!String.IsNullOrEmpty(font.FSize))
			{
				// Only the first whitespace-separated token of the size is used, so "12.0 pt"
				// gives "12.0".
				formattingGroup.Add(garletorFrameworkService.CreateFormattingItem(FontSize.Name, font.FSize.Split().First()));
			}
			IFormattingItem underliningItem = font.FUnderlining?.CreateFormattingItem(garletorFrameworkService);
			if (underliningItem != null)
			{
				formattingGroup.Add(underliningItem);
			}
			if (font.FStrike != null)
			{
				// Strikethrough is written as bool.TrueString or bool.FalseString ("True" or
				// "False").
				formattingGroup.Add(garletorFrameworkService.CreateFormattingItem(Strikethrough.Name, font.FStrike.Value ? bool.TrueString : bool.FalseString));
			}

			IFormattingItem FPositionItem = font.FPosition?.CreateFormattingItem(garletorFrameworkService);
			if (FPositionItem != null)
			{
				formattingGroup.Add(FPositionItem);
			}

			// A color tag is looked up in the color catalog first, and GuessColorFromName is used
			// when there is no entry. If neither gives a color, no text color is set. The indexer
			// replaces any existing TextColor entry rather than adding a second one.
			if (!String.IsNullOrEmpty(font.FColor))
			{
				Color color = mifObjectModelContext.ColorCatalog.FirstOrDefault(x => x.ColorTag == font.FColor);
				var frameworkColor = color != null ? color.GetFrameworkColor() : Color.GuessColorFromName(font.FColor);
				if (frameworkColor != null)
				{
					formattingGroup[TextColor.Name] = new TextColor(frameworkColor.Value);
				}
			}
			if (!String.IsNullOrEmpty(font.FBackgroundColor))
			{
				Color color = mifObjectModelContext.ColorCatalog.FirstOrDefault(x => x.ColorTag == font.FBackgroundColor);
				var frameworkColor = color != null ? color.GetFrameworkColor() : Color.GuessColorFromName(font.FBackgroundColor);
				if (frameworkColor != null)
				{
					formattingGroup[BackgroundColor.Name] = new BackgroundColor(frameworkColor.Value);
				}
			}

			// The family is added as stored in MIF, while the tag attribute built in
			// AddTagAttributesForFont uses the unescaped form.
			if (!String.IsNullOrEmpty(font.FFamily))
			{
				formattingGroup.Add(garletorFrameworkService.CreateFormattingItem(FontName.Name, font.FFamily));
			}

			return formattingGroup;
		}
		#endregion
	}
}
