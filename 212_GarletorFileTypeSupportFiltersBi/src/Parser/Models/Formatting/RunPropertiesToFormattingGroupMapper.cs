/*
 * Translates the run properties of a spreadsheet rich text run into a framework formatting group.
 * MapToFormattingGroup asks the framework service for a formatting group, then each setter adds
 * one item only when its property is present, so absent properties produce no item at all. Boolean
 * values are written as True or False, size in invariant culture, and the font color is resolved
 * through FontColorMapper to a concrete color string.
 */
using System.Globalization;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Common;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.SharedStrings;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.Styles;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Services;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.Formatting
{
    internal class RunPropertiesToFormattingGroupMapper
    {
        private readonly IGarletorFrameworkService _garletorFrameworkService;
        private readonly FontColorMapper _fontColorMapper;

        public RunPropertiesToFormattingGroupMapper(IGarletorFrameworkService garletorFrameworkService, FontColorMapper fontColorMapper)
        {
            _garletorFrameworkService = garletorFrameworkService;
            _fontColorMapper = fontColorMapper;
        }

        /// <summary>
        /// Maps a <see cref="RunProperties"/> object to an ITagPair Formatting object.
        /// </summary>
        /// <param name="runProperties">The run properties to be mapped.</param>
        public IFormattingGroup MapToFormattingGroup(RunProperties runProperties)
        {
            var formattingGroup = _garletorFrameworkService.CreateFormatting();
            // Items are added in this order: bold, italic, underline, strikethrough, size, color,
            // font name, vertical alignment.
            SetBold(runProperties, formattingGroup);
            SetItalic(runProperties, formattingGroup);
            SetUnderline(runProperties, formattingGroup);
            SetStrikethrough(runProperties, formattingGroup);
            SetSize(runProperties, formattingGroup);
            SetColor(runProperties, formattingGroup);
            SetFont(runProperties, formattingGroup);
            SetVerticalTextAlignment(runProperties, formattingGroup);

            return formattingGroup;
        }

        private void SetBold(RunProperties runProperties, IFormattingGroup formattingGroup)
        {
            if (runProperties.Bold != null)
            {
                // The null check guards the cast to bool.
                var boldItem = CreateBooleanFormattingItem(Bold.Name, (bool)runProperties.Bold);
                formattingGroup.Add(boldItem);
            }
        }

        private void SetItalic(RunProperties runProperties, IFormattingGroup formattingGroup)
        {
            if (runProperties.Italic == null)
            {
                return;
            }

            var italicItem = CreateBooleanFormattingItem(Italic.Name, (bool) runProperties.Italic);
            formattingGroup.Add(italicItem);
        }

        private void SetUnderline(RunProperties runProperties, IFormattingGroup formattingGroup)
        {
            if (runProperties.Underline == null)
            {
                return;
            }

            // Every style other than none maps to True and none maps to False; the specific style
            // is not kept.
            var underlineValue = runProperties.Underline != UnderlineStyle.none;
            
            var underlineItem = CreateBooleanFormattingItem(Underline.Name, underlineValue);
            formattingGroup.Add(underlineItem);
        }

        private void SetStrikethrough(RunProperties runProperties, IFormattingGroup formattingGroup)
        {
            if (runProperties.StrikeThrough == null)
            {
                return;
            }

            var strikeThroughItem = CreateBooleanFormattingItem(Strikethrough.Name, (bool) runProperties.StrikeThrough);
            formattingGroup.Add(strikeThroughItem);
        }

        private void SetSize(RunProperties runProperties, IFormattingGroup formattingGroup)
        {
            if (runProperties.Size == null)
            {
                return;
            }

            // Invariant culture keeps the written size independent of the current culture.
            var sizeAsString = runProperties.Size.Value.ToString(CultureInfo.InvariantCulture);
            var sizeItem = CreateFormattingItem(FontSize.Name, sizeAsString);
            formattingGroup.Add(sizeItem);
        }

        private void SetColor(RunProperties runProperties, IFormattingGroup formattingGroup)
        {
            if (runProperties.Color == null)
            {
                return;
            }

            // Theme, tint and indexed colors are resolved before conversion, so the item holds a
            // concrete color rather than a theme reference; with no rgb or theme the mapper starts
            // from black.
            var colorValue = ColorUtils.GetStringRepresentation(_fontColorMapper.MapFontColorToDrawingColor(runProperties.Color));
            
            var colorItem = CreateFormattingItem(TextColor.Name, colorValue);
            formattingGroup.Add(colorItem);
        }

        private void SetFont(RunProperties runProperties, IFormattingGroup formattingGroup)
        {
            // Both null and empty names are skipped.
            if (string.IsNullOrEmpty(runProperties.FontName))
            {
                return;
            }

            var fontNameItem = CreateFormattingItem(FontName.Name, runProperties.FontName);
            formattingGroup.Add(fontNameItem);
        }

        private void SetVerticalTextAlignment(RunProperties runProperties, IFormattingGroup formattingGroup)
        {
            if (runProperties.VerticalTextAlignment == null)
            {
                return;
            }

            var xlsxValue = (VerticalTextAlignment) runProperties.VerticalTextAlignment;

            // Starts at Normal, so any value other than the three cases below also ends up as
            // Normal.
            var textPosValue = TextPosition.SuperSub.Normal;
            switch (xlsxValue)
            {
                case VerticalTextAlignment.baseline:
                    textPosValue = TextPosition.SuperSub.Normal;
                    break;
                case VerticalTextAlignment.subscript:
                    textPosValue = TextPosition.SuperSub.Subscript;
                    break;
                case VerticalTextAlignment.superscript:
                    textPosValue = TextPosition.SuperSub.Superscript;
                    break;
            }

            // The item value is the enum member name, such as Subscript.
            var superSubItem = CreateFormattingItem(TextPosition.Name, textPosValue.ToString());
            formattingGroup.Add(superSubItem);
        }

        private IFormattingItem CreateFormattingItem(string name, string value)
        {
            return _garletorFrameworkService.CreateFormattingItem(name, value);
        }

        private IFormattingItem CreateBooleanFormattingItem(string name, bool value)
        {
            // bool.ToString writes True or False.
            return _garletorFrameworkService.CreateFormattingItem(name, value.ToString());
        }
    }
}
