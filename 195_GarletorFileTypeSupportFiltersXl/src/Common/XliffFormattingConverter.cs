/*
 * Turns XLIFF formatting hints into framework formatting items. Inline CSS style text is split
 * into name/value properties and mapped one by one, and ctype values map to fixed bold, italic,
 * underline or link styling. ExtractTagFormattingFromMetadata wraps the ctype items found in a
 * tag's metadata in a formatting group. Anything that cannot be mapped is dropped silently, so
 * callers get fewer items rather than an error.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Xliff.Common
{
	internal class XliffFormattingConverter
	{
		private class CssProperty
		{
			public string Name { get; }

			public string Value { get; }

			public CssProperty(string cssNameValuePair)
			{
				// Callers pass only text with exactly one colon, so both items exist; " color :
				// red " gives Name "color" and Value "red".
				var items = cssNameValuePair.Split(new[] { ':' });
				Name = items[0].Trim();
				Value = items[1].Trim();
			}
		}

		public IEnumerable<IFormattingItem> ConvertFromCss(string cssInlineStyle)
		{
			var formatting = new List<IFormattingItem>();

			// For "font-weight: bold;color:#ff0000;" the split gives three pieces; the empty last
			// piece has no colon and is dropped, as is any piece with two colons.
			var tokenZisedStyle = cssInlineStyle
				.Split(new[] { ';' })
				.Where(s => s.Split(new[] { ':' }).Length == 2)
				.Select(s => new CssProperty(s));

			foreach (var cssProperty in tokenZisedStyle)
			{
				IFormattingItem formattingItem;

				if (TryToMapCssToFormattingItem(cssProperty.Name, cssProperty.Value, out formattingItem))
				{
					formatting.Add(formattingItem);
				}
			}

			return formatting;
		}

		public IEnumerable<IFormattingItem> ConvertFromCType(string ctype)
		{
			var formattingItems = new List<IFormattingItem>();

			switch (ctype)
			{
				case "bold":
					formattingItems.Add(new Bold(true));
					break;

				case "italic":
					formattingItems.Add(new Italic(true));
					break;

				case "underlined":
					formattingItems.Add(new Underline(true));
					break;

				// A link becomes blue underlined text, so it yields two items; any other ctype,
				// including null, yields an empty list.
				case "link":
					formattingItems.Add(new Underline(true));
					formattingItems.Add(new TextColor(Color.Blue));
					break;
			}

			return formattingItems;
		}

		public IFormattingGroup ExtractTagFormattingFromMetadata(IEnumerable<KeyValuePair<string, string>> metaData)
		{
			IFormattingGroup formattingInformation = null;

			const string attributeName = "ctype";
			var formattingMetadataKey = $"attribute:{attributeName}";
			// Accepts the key with or without the "attribute:" prefix; the first match wins.
			var formattingPair = metaData.FirstOrDefault(m => m.Key == formattingMetadataKey || m.Key == attributeName);

			// With no ctype entry the result stays null, while an unknown ctype gives an empty
			// group.
			if (!formattingPair.Equals(default(KeyValuePair<string, string>)))
			{
				formattingInformation = new FormattingGroup();

				foreach (var formattingItem in new XliffFormattingConverter().ConvertFromCType(formattingPair.Value))
				{
					formattingInformation.Add(formattingItem);
				}
			}

			return formattingInformation;
		}

		private bool TryToMapCssToFormattingItem(string property, string value, out IFormattingItem formattingItem)
		{
			// Names and values are matched exactly and case-sensitively, so "Bold" maps to
			// nothing; font-family takes any value as is, quotes included.
			switch (property)
			{
				case "font-weight":

					if (value == "bold")
					{
						formattingItem = new Bold(true);
						return true;
					}
					break;

				case "font-style":

					if (value == "italic")
					{

						formattingItem = new Italic(true);
						return true;
					}
					break;

				case "text-decoration":

					if (value == "underline")
					{

						formattingItem = new Underline(true);
						return true;
					}
					else if (value == "line-through")
					{
						formattingItem = new Strikethrough(true);
						return true;
					}
					break;

				case "font-size":

					{
						float parsedSize;
						if (TryToMapFontSizeFromCss(value, out parsedSize))
						{

							formattingItem = new FontSize(parsedSize);
							return true;
						}
					}
					break;

				case "color":

					{
						Color color;
						if (TryToMapColorFromCss(value, out color))
						{

							formattingItem = new TextColor(color);
							return true;
						}
					}
					break;

				case "background-color":

					{
						Color color;
						if (TryToMapColorFromCss(value, out color))
						{

							formattingItem = new BackgroundColor(color);
							return true;
						}
					}
					break;

				case "font-family":

					formattingItem = new FontName(value);
					return true;
			}

			formattingItem = null;
			return false;
		}

		private bool TryToMapColorFromCss(string color, out Color mappedColor)
		{
			mappedColor = Color.Black;
			if (color.StartsWith("rgb", System.StringComparison.OrdinalIgnoreCase))
			{
				// For "rgb(255, 0, 0)" this leaves "255, 0, 0"; commas win over spaces as
				// separators, unparsable parts become -1 and reject the color, and numbers past
				// the third are ignored.
				var valuesStr = color.Substring(3).Trim('(', ')');
				var values = (valuesStr.Contains(",") ? valuesStr.Split(',') : valuesStr.Split(' '))
					.Select(s =>
					{
						int value;
						return !int.TryParse(s.Trim(), out value) ? -1 : value;
					})
					.ToList();

				if (values.Count < 3 || values.Any(v => v == -1))
				{
					return false;
				}

				mappedColor = Color.FromArgb(values[0], values[1], values[2]);
				return true;
			}
			try
			{
				// Other forms such as "#ff0000" or color names go through
				// ColorTranslator.FromHtml; any exception means no mapping, leaving mappedColor
				// black.
				mappedColor = ColorTranslator.FromHtml(color);
				return true;
			}
			catch
			{
				return false;
			}
		}

		private bool TryToMapFontSizeFromCss(string fontSize, out float parsedFontSize)
		{
			parsedFontSize = 0;

			// Plain digits are used as they are; an empty string passes All but fails to parse, so
			// false is returned.
			if (fontSize.All(char.IsDigit))
			{
				return float.TryParse(fontSize, out parsedFontSize);
			}

			if (fontSize.EndsWith("px", System.StringComparison.Ordinal))
			{
				var parsedPixels = float.TryParse(fontSize.Substring(0, fontSize.Length - 2), out parsedFontSize);
				// Pixels are scaled by 0.75, so "16px" gives 12, the same as "12pt"; a failed
				// parse leaves 0 and returns false.
				parsedFontSize = parsedFontSize*0.75f;
				return parsedPixels;
			}

			if (fontSize.EndsWith("pt", System.StringComparison.Ordinal))
			{
				// For example, "16pt" stays 16.
				return float.TryParse(fontSize.Substring(0, fontSize.Length - 2), out parsedFontSize);
			}

			return false;
		}
	}
}
