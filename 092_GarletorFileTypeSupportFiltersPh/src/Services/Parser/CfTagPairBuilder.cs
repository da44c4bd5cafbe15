/*
 * Builds "cf" formatting tag pairs for Photoshop text portions and fills their formatting and
 * metadata from a TextPortionStyle. CreateTagPairForTextStyle first makes an empty pair with
 * CreatePlainTagPair, then SetFormattingForTextStyle maps the style to a formatting group, writes
 * non-default style values and the optional portion index as metadata, and applies display
 * strings. CreateTextPortionInfo builds a style from layer font info and then applies an
 * ITextStyle over it. The class keeps no state beyond the three injected services.
 */
using System.Globalization;
using Aspose.PSD;
using Aspose.PSD.FileFormats.Psd.Layers.Text;
using Garletor.FileTypeSupport.Filters.Photoshop.Constants;
using Garletor.FileTypeSupport.Filters.Photoshop.Parser.Formatting;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Photoshop.Services.Parser
{
    internal class CfTagPairBuilder
    {
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly FontToFormattingGroupMapper _fontToFormattingGroupMapper;
        private readonly TagPairContentDisplayFormatterService _tagPairContentDisplayFormatterService;

        public CfTagPairBuilder(GarletorFrameworkService garletorFrameworkService,
            FontToFormattingGroupMapper fontToFormattingGroupMapper,
            TagPairContentDisplayFormatterService tagPairContentDisplayFormatterService)
        {
            _garletorFrameworkService = garletorFrameworkService;
            _fontToFormattingGroupMapper = fontToFormattingGroupMapper;
            _tagPairContentDisplayFormatterService = tagPairContentDisplayFormatterService;
        }
        /// <summary>
        /// The plain pair is created first because SetFormattingForTextStyle writes onto the
        /// StartTagProperties of an existing pair; a null portionIndex leaves no PortionIndex
        /// metadata on the result.
        /// </summary>
        public ITagPair CreateTagPairForTextStyle(TextPortionStyle textPortionStyle, int? portionIndex)
        {
            var tagPair = CreatePlainTagPair();
            SetFormattingForTextStyle(tagPair, textPortionStyle, portionIndex);
            return tagPair;
        }

        /// <summary>
        /// Font info is copied into the new style before Apply runs, so any property that Apply
        /// sets is set after the font-derived values and replaces them.
        /// </summary>
        public TextPortionInfo CreateTextPortionInfo(ITextStyle textStyle, TextFontInfo textLayerFont)
        {
            var textPortion = new TextPortionInfo
            {
                Style = new TextPortionStyle()
            };

            SetTextPortionInfo(textLayerFont, textPortion.Style);
            textPortion.Style.Apply(textStyle);

            return textPortion;
        }

        public ITagPair CreatePlainTagPair()
        {
            // The {0} placeholder is filled with string.Empty, so the start tag content is always
            // "<cf>"; the invariant culture keeps the formatting independent of the machine
            // locale.
            const string startTag = "<cf{0}>";
            const string endTag = "</cf>";

            var startTagContent = string.Format(CultureInfo.InvariantCulture, startTag, string.Empty);
            var startTagProperties = _garletorFrameworkService.CreateStartTagProperties(startTagContent);
            // Start and end tags get the same "cf" display text and both may be hidden, so the
            // pair appears as one matching tag in the editor.
            startTagProperties.DisplayText = "cf";
            startTagProperties.SegmentationHint = SegmentationHint.MayExclude;
            startTagProperties.CanHide = true;

            var endTagProperties = _garletorFrameworkService.CreateEndTagProperties(endTag);
            endTagProperties.DisplayText = "cf";
            endTagProperties.CanHide = true;

            return _garletorFrameworkService.CreateTagPair(startTagProperties, endTagProperties);
        }

        /// <summary>
        /// Formatting on the start tag is replaced, not combined, and style metadata is only added.
        /// The portion index is stored as text, for example 3 becomes "3". CfTagPairMerger later
        /// reads it back with int.Parse and the invariant culture.
        /// </summary>
        public void SetFormattingForTextStyle(ITagPair tagPair, TextPortionStyle textPortionStyle, int? portionIndex)
        {
            tagPair.StartTagProperties.Formatting = _fontToFormattingGroupMapper.MapToFormattingGroup(textPortionStyle);
            SetStyleOnMetadata(tagPair.StartTagProperties, textPortionStyle);
            if (portionIndex != null)
            {
                tagPair.StartTagProperties.SetMetaData(FormattingConstants.PortionIndex, portionIndex.ToString());
            }

            _tagPairContentDisplayFormatterService.ApplyDisplayStrings(tagPair, textPortionStyle);
        }

        /// <summary>
        /// Copies the layer font fields into a new TextPortionFontInfo and then infers Bold and
        /// Italic from the PostScript name, falling back to the family name when the PostScript
        /// name is null.
        /// </summary>
        private void SetTextPortionInfo(TextFontInfo fontFromIndex, TextPortionStyle textPortionStyle)
        {
            var postscriptName = fontFromIndex.PostScriptName ?? fontFromIndex.FamilyName;
            textPortionStyle.TextPortionFontInfo = new TextPortionFontInfo
            {
                FamilyName = fontFromIndex.FamilyName,
                FontType = fontFromIndex.FontType,
                PostScriptName = fontFromIndex.PostScriptName,
                Script = fontFromIndex.Script,
                Style = fontFromIndex.Style,
                Synthetic = fontFromIndex.Synthetic
            };

            // The checks are case-sensitive substring matches and can only turn the flags on,
            // never off; a style whose name contains neither marker keeps the defaults of a new
            // TextPortionFontInfo.
            if (postscriptName.Contains(Framework.Formatting.Bold.Name))
            {
                textPortionStyle.TextPortionFontInfo.Bold = true;
            }

            // Besides the framework's italic name, the short marker "It" also counts, so a
            // PostScript name such as "MyriadPro-It" gets Italic = true.
            if (postscriptName.Contains(Framework.Formatting.Italic.Name) || postscriptName.Contains("It"))
            {
                textPortionStyle.TextPortionFontInfo.Italic = true;
            }
        }

        /// <summary>
        /// Each property is written as metadata only when it is set and differs from
        /// TextPortionStyle.Default, so a null or default value leaves no key at all. A reader must
        /// therefore treat a missing key as the default value. Keys already present on the tag are
        /// never removed here.
        /// </summary>
        public void SetStyleOnMetadata(IAbstractTagProperties tagProperties, TextPortionStyle textPortionStyle)
        {
            // The same null-then-default test repeats for every property below; for example, if
            // FontSize equals Default.FontSize, no Fontsize key is written.
            if (textPortionStyle.AutoLeading != null
                && textPortionStyle.AutoLeading != TextPortionStyle.Default.AutoLeading.Value)
            {
                tagProperties.SetMetaData(
                    FormattingConstants.AutoLeading,
                    textPortionStyle.AutoLeading.ToString());
            }
            if (textPortionStyle.FontBaseline != null
                && textPortionStyle.FontBaseline != TextPortionStyle.Default.FontBaseline.Value)
            {
                tagProperties.SetMetaData(
                    FormattingConstants.FontBaseline,
                    textPortionStyle.FontBaseline.ToString());
            }
            if (textPortionStyle.FauxBold != null
                && textPortionStyle.FauxBold != TextPortionStyle.Default.FauxBold.Value)
            {
                tagProperties.SetMetaData(
                    FormattingConstants.FauxBold,
                    textPortionStyle.FauxBold.ToString());
            }
            if (textPortionStyle.FauxItalic != null
                && textPortionStyle.FauxItalic != TextPortionStyle.Default.FauxItalic.Value)
            {
                tagProperties.SetMetaData(
                    FormattingConstants.FauxItalic,
                    textPortionStyle.FauxItalic.ToString());
            }
            if (textPortionStyle.BaselineShift != null
                && textPortionStyle.BaselineShift != TextPortionStyle.Default.BaselineShift.Value)
            {
                tagProperties.SetMetaData(
                    FormattingConstants.BaselineShift,
                    textPortionStyle.BaselineShift.ToString());
            }
            if (textPortionStyle.FontCaps != null
                && textPortionStyle.FontCaps != TextPortionStyle.Default.FontCaps.Value)
            {
                tagProperties.SetMetaData(
                    FormattingConstants.FontCaps,
                    textPortionStyle.FontCaps.ToString());
            }
            if (textPortionStyle.FontIndex != null
                && textPortionStyle.FontIndex != TextPortionStyle.Default.FontIndex.Value)
            {
                tagProperties.SetMetaData(
                    FormattingConstants.FontIndex,
                    textPortionStyle.FontIndex.ToString());
            }
            if (textPortionStyle.FontSize != null
                && textPortionStyle.FontSize != TextPortionStyle.Default.FontSize.Value)
            {
                tagProperties.SetMetaData(
                    FormattingConstants.Fontsize,
                    textPortionStyle.FontSize.ToString());
            }
            if (textPortionStyle.HindiNumbers != null
                && textPortionStyle.HindiNumbers != TextPortionStyle.Default.HindiNumbers.Value)
            {
                tagProperties.SetMetaData(
                    FormattingConstants.HindiNumbers,
                    textPortionStyle.HindiNumbers.ToString());
            }
            if (textPortionStyle.Strikethrough != null
                && textPortionStyle.Strikethrough != TextPortionStyle.Default.Strikethrough.Value)
            {
                tagProperties.SetMetaData(
                    FormattingConstants.StrikeThrough,
                    textPortionStyle.Strikethrough.ToString());
            }
            if (textPortionStyle.Underline != null
                && textPortionStyle.Underline != TextPortionStyle.Default.Underline.Value)
            {
                tagProperties.SetMetaData(
                    FormattingConstants.UnderLine,
                    textPortionStyle.Underline.ToString());
            }
            if (textPortionStyle.Leading != null
                && textPortionStyle.Leading != TextPortionStyle.Default.Leading.Value)
            {
                tagProperties.SetMetaData(
                    FormattingConstants.Leading,
                    textPortionStyle.Leading.ToString());
            }
            if (textPortionStyle.Kerning != null
                && textPortionStyle.Kerning != TextPortionStyle.Default.Kerning.Value)
            {
                tagProperties.SetMetaData(
                    FormattingConstants.Kerning,
                    textPortionStyle.Kerning.ToString());
            }
            if (textPortionStyle.Tracking != null
                && textPortionStyle.Tracking != TextPortionStyle.Default.Tracking.Value)
            {
                tagProperties.SetMetaData(
                    FormattingConstants.Tracking,
                    textPortionStyle.Tracking.ToString());
            }
        }
    }
}
