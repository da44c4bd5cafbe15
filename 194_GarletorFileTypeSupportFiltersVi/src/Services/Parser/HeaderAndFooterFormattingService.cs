/*
 * Turns the font and colour settings of a diagram header or footer into a framework formatting
 * group. GetFormattingGroup starts a new group in a field, and each private helper reads one
 * setting and appends an item to that field. The colour item is added unconditionally. Italic,
 * underline, strikeout, font name and bold items appear only when their setting is present. Calls
 * must not overlap on one instance, because the helpers share that field.
 */
using System.ComponentModel;
using System.Drawing;
using Aspose.Diagram;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Visio.Services.Parser
{
	internal class HeaderAndFooterFormattingService
	{
		/// <summary>
		/// Bold is detected only when the weight equals this value exactly.
		/// </summary>
		private const int WeightValueOfBold = 700;
		private readonly GarletorFrameworkService _garletorFrameworkService;
		private FormattingGroup _formattingGroup;

		public HeaderAndFooterFormattingService(GarletorFrameworkService garletorFrameworkService)
		{
			_garletorFrameworkService = garletorFrameworkService;
		}

		public FormattingGroup GetFormattingGroup(HeaderFooter headerFooter)
		{
			// A fresh group is created on every call, so items from an earlier header or footer do
			// not carry over. The helpers below depend on this assignment having happened first.
			_formattingGroup = new FormattingGroup();
			AddColorFormattingItem(headerFooter);
			AddItalicFormattintItem(headerFooter);
			AddUnderlineFormattingItem(headerFooter);
			AddStrikeoutFormattingItem(headerFooter);
			AddFontFormattingItem(headerFooter);
			AddBoldFormattingItem(headerFooter);
			return _formattingGroup;
		}

		private void AddColorFormattingItem(HeaderFooter headerFooter)
		{
			Color color = headerFooter.HeaderFooterColor;
			var colorString = GetStringRepresentation(color);
			CreateFormattingItemAndAddToFormattingGroup(TextColor.Name, colorString);
		}

		/// <summary>
		/// Uses the Color type converter with the invariant culture, so the text does not depend on
		/// the machine's locale. For example, Color.Red gives "Red", and an opaque unnamed colour
		/// with components 10, 20 and 30 gives "10, 20, 30".
		/// </summary>
		private static string GetStringRepresentation(Color color)
		{
			return TypeDescriptor.GetConverter(typeof(Color)).ConvertToString(null, System.Globalization.CultureInfo.InvariantCulture, color);
		}

		private void AddItalicFormattintItem(HeaderFooter headerFooter)
		{
			var isItalic = headerFooter.HeaderFooterFont.Italic;
			// Only BOOL.True adds an item; any other value of the font flag adds nothing. The same
			// rule holds for underline and strikeout.
			if (isItalic == BOOL.True) {
				CreateFormattingItemAndAddToFormattingGroup(Italic.Name, bool.TrueString);
			}
		}

		private void AddUnderlineFormattingItem(HeaderFooter headerFooter)
		{
			var isUnderline = headerFooter.HeaderFooterFont.Underline;
			if (isUnderline == BOOL.True)
			{
				CreateFormattingItemAndAddToFormattingGroup(Underline.Name, bool.TrueString);
			}
		}

		private void AddStrikeoutFormattingItem(HeaderFooter headerFooter)
		{
			var isStrikeout = headerFooter.HeaderFooterFont.StrikeOut;
			if (isStrikeout == BOOL.True)
			{
				CreateFormattingItemAndAddToFormattingGroup(Strikethrough.Name, bool.TrueString);
			}
		}

		private void AddFontFormattingItem(HeaderFooter headerFooter)
		{
			var fontName = headerFooter.HeaderFooterFont.FaceName;
			// A null or empty face name adds no font item, so the group carries no font name.
			if (!string.IsNullOrEmpty(fontName))
			{
				CreateFormattingItemAndAddToFormattingGroup(FontName.Name, fontName);
			}
		}

		private void AddBoldFormattingItem(HeaderFooter headerFooter)
		{
			int fontWeight = headerFooter.HeaderFooterFont.Weight;
			// Only a weight of exactly 700 counts as bold. A heavier weight such as 800 or 900
			// adds no bold item.
			if (fontWeight == WeightValueOfBold)
			{
				CreateFormattingItemAndAddToFormattingGroup(Bold.Name, bool.TrueString);
			}
		}

		/// <summary>
		/// Writes into the group created by the latest GetFormattingGroup call.
		/// </summary>
		private void CreateFormattingItemAndAddToFormattingGroup(string formattingName, string formattingValue)
		{
			var formattingItem = _garletorFrameworkService.CreateFormattingItem(formattingName, formattingValue);
			_formattingGroup.Add(formattingItem);
		}
	}
}
