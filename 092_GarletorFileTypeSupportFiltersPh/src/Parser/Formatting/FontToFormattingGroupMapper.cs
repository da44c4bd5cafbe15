/*
 * Builds framework formatting groups from Photoshop text styling, either from a layer-wide Aspose
 * font with an optional color or from one text portion's style. Both entry points create an empty
 * group through the framework service and then call small setters. Each setter adds at most one
 * item, so a property that is unset or false leaves no item instead of an explicit off value.
 */
using System;
using System.Globalization;
using Garletor.FileTypeSupport.Filters.Photoshop.Services.Parser;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Photoshop.Parser.Formatting
{
	internal class FontToFormattingGroupMapper
	{
		private readonly GarletorFrameworkService _garletorFrameworkService;

		public FontToFormattingGroupMapper(GarletorFrameworkService garletorFrameworkService)
		{
			_garletorFrameworkService = garletorFrameworkService;
		}

		/// <summary>
		/// Aspose's Font exposes plain booleans, so they pass straight through; a color item is
		/// added only when the caller supplies a color.
		/// </summary>
		public IFormattingGroup MapToContainerFormattingGroup(Aspose.PSD.Font textLayerFont, Aspose.PSD.Color? textColor)
		{
			var formatting = _garletorFrameworkService.CreateFormattingGroup();
			SetBooleanProperty(Bold.Name, textLayerFont.Bold, formatting);
			SetBooleanProperty(Italic.Name, textLayerFont.Italic, formatting);
			SetBooleanProperty(Underline.Name, textLayerFont.Underline, formatting);
			SetBooleanProperty(Strikethrough.Name, textLayerFont.Strikeout, formatting);
			SetSize(textLayerFont.Size, formatting);
			SetFont(textLayerFont.Name, formatting);

			if (textColor != null)
			{
				SetTextColor(textColor, formatting);
			}

			return formatting;
		}

		/// <summary>
		/// A style counts as on when either the portion's faux flag or its font info is true, and a
		/// null flag counts as false. The name falls back to PostScriptName only when FamilyName is
		/// null; an empty FamilyName reaches SetFont and adds no name.
		/// </summary>
		public IFormattingGroup MapToFormattingGroup(TextPortionStyle textPortionStyle)
		{
			var formatting = _garletorFrameworkService.CreateFormattingGroup();
			var fontInfo = textPortionStyle.TextPortionFontInfo;
			SetBooleanProperty(Bold.Name, textPortionStyle.FauxBold == true || fontInfo.Bold == true, formatting);
			SetBooleanProperty(Italic.Name, textPortionStyle.FauxItalic == true || fontInfo.Italic == true, formatting);
			SetBooleanProperty(Underline.Name, textPortionStyle.Underline == true, formatting);
			SetBooleanProperty(Strikethrough.Name, textPortionStyle.Strikethrough == true, formatting);
			SetSize(textPortionStyle.FontSize, formatting);
			SetTextColor(textPortionStyle.FillColor, formatting);
			SetVerticalTextAlignment(textPortionStyle, formatting);
			SetFont(fontInfo.FamilyName ?? fontInfo.PostScriptName, formatting);

			return formatting;
		}

		private void SetBooleanProperty(string booleanFieldName, bool booleanFieldValue, IFormattingGroup formattingGroup)
		{
			// Only true values become items, with the value "True" from bool.ToString, so a
			// missing item means the style is off.
			if (!booleanFieldValue)
				return;

			var booleanFormattingItem = CreateFormattingItem(booleanFieldName, true.ToString());
			formattingGroup.Add(booleanFormattingItem);
		}

		private void SetSize(double? sizeFieldValue, IFormattingGroup formattingGroup)
		{
			if (sizeFieldValue != null)
			{
				// The size is divided by three and rounded with Math.Round's default banker's
				// rounding: 36 gives 12, 37.5 gives 12.5 which becomes 12, and 40.5 gives 13.5
				// which becomes 14.
				var size = Math.Round(sizeFieldValue.Value / 3);
				var stringSize = size.ToString(CultureInfo.InvariantCulture);
				var sizeFormattingItem = CreateFormattingItem(FontSize.Name, stringSize);
				formattingGroup.Add(sizeFormattingItem);
			}
		}

		private void SetFont(string? nameFieldValue, IFormattingGroup formattingGroup)
		{
			if (string.IsNullOrEmpty(nameFieldValue))
				return;

			var nameFormattingItem = CreateFormattingItem(FontName.Name, nameFieldValue);
			formattingGroup.Add(nameFormattingItem);
		}

		private void SetTextColor(Aspose.PSD.Color? colorFieldValue, IFormattingGroup formattingGroup)
		{
			if (colorFieldValue is null) return;
			var stringColor = GetColor(colorFieldValue);
			var colorFormattingItem = CreateFormattingItem(TextColor.Name, stringColor);
			formattingGroup.Add(colorFormattingItem);
		}

		private void SetVerticalTextAlignment(TextPortionStyle textPortionStyle, IFormattingGroup formattingGroup)
		{
			// Null and None add nothing. Any other baseline that is neither superscript nor
			// subscript still adds an item with the initial Normal value.
			if (textPortionStyle.FontBaseline == null || textPortionStyle.FontBaseline == Aspose.PSD.FileFormats.Psd.FontBaseline.None)
				return;

			var textPosition = TextPosition.SuperSub.Normal;

			switch (textPortionStyle.FontBaseline)
			{
				case Aspose.PSD.FileFormats.Psd.FontBaseline.Superscript:
					textPosition = TextPosition.SuperSub.Superscript;
					break;
				case Aspose.PSD.FileFormats.Psd.FontBaseline.Subscript:
					textPosition = TextPosition.SuperSub.Subscript;
					break;
				default:
					break;
			}

			var textPositionFormattingItem = CreateFormattingItem(TextPosition.Name, textPosition.ToString());
			formattingGroup.Add(textPositionFormattingItem);
		}

		private static string GetColor(Aspose.PSD.Color? colorAttribute)
		{
			if (colorAttribute == null)
			{
				return string.Empty;
			}

			// Copies the color through its packed ARGB integer so the standard Color converter can
			// format it.
			var color = System.Drawing.Color.FromArgb(colorAttribute.Value.ToArgb());

			return GetStringRepresentation(color);
		}

		private static string GetStringRepresentation(System.Drawing.Color color)
		{
			// The invariant culture keeps the color text the same under any regional settings.
			var converter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Drawing.Color));
			return converter.ConvertToString(null, CultureInfo.InvariantCulture, color);
		}

		private IFormattingItem CreateFormattingItem(string name, string value)
		{
			return _garletorFrameworkService.CreateFormattingItem(name, value);
		}
	}
}
