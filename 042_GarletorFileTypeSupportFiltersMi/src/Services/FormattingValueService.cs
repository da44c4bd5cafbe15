/*
 * Turns a Word run-formatting markup element into one string value, chosen by the element's name.
 * GetFormattingValue stores the element in a field, then hands off to a private getter that mostly
 * reads the element's w:val attribute and normalizes it. Toggles become boolean text, sizes go
 * from half-points to points, hex colors become decimal integers, and highlight names go through a
 * color table. Unknown element names, and many missing or unparsable values, yield an empty
 * string.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
	#region Usings

	using System;
	using System.Globalization;
	using System.Linq;

	using Core.Infrastructure.MarkupReader;
	using Attribute = Core.Infrastructure.MarkupReader.Attribute;
	using Constants;
	using Framework.Formatting;

	#endregion

	/// <summary>
	/// Service class for getting specific formatting needs
	/// </summary>
	internal class FormattingValueService
	{
		#region Private Members

		/// <summary>
		/// Set at the start of each GetFormattingValue call and read by every private getter, so
		/// those getters only see the entity of the current call.
		/// </summary>
		private Entity _entity;

		#endregion

		#region Value Getters
		/// <summary>
		/// Gets the value for the provided entity
		/// </summary>
		/// <param name="entity">
		/// An instance of <see cref="Entity" />
		/// </param>
		/// <returns>
		/// A value for the formatting item
		/// </returns>
		public string GetFormattingValue(Entity entity)
		{
			_entity = entity;
			switch (_entity.Name)
			{
				case "w:b":
					return GetBoolValue();
				case "w:i":
					return GetBoolValue();
				case "w:u":
					return GetUnderlineFormattingValue();
				case "w:strike":
				case "w:dstrike":
					return GetStrikeThroughFormattingValue();
				case "w:color":
					return GetColorFormattingValue();
				case "w:rFonts":
					return GetRunFontsValue();
				case "w:sz":
					return GetSizeValue();
				case "w:highlight":
					return GetHighlightValue();
				case "w:vertAlign":
					return GetVertAlignValue();
				default:
					return string.Empty;
			}
		}

		#endregion

		#region Private Methods

		private string GetBoolValue()
		{
			Attribute valueAttribute = GetValueAttribute();

			// A toggle element with no w:val counts as switched on, so an empty attribute returns
			// True.
			if (!valueAttribute.IsEmpty())
			{
				return valueAttribute.GetBooleanValue().Value.ToString();
			}

			return true.ToString();
		}

		private string GetUnderlineFormattingValue()
		{
			var valueAttribute = GetValueAttribute();
			if (valueAttribute.IsEmpty())
			{
				return string.Empty;
			}

			// Any underline style other than "none", such as "single", counts as underlined.
			return valueAttribute.Value == "none" ? bool.FalseString : bool.TrueString;
		}

		private string GetStrikeThroughFormattingValue()
		{
			var treatAsEnabled = true;
			var valueAttribute = GetValueAttribute();
			if (!valueAttribute.IsEmpty())
			{
				int value;
				// A failed bool parse resets treatAsEnabled to false, so "0" or a value neither
				// parse accepts returns empty, while "1" or "true" returns True.
				if (!bool.TryParse(valueAttribute.Value, out treatAsEnabled) && int.TryParse(valueAttribute.Value, out value))
				{
					treatAsEnabled = value != 0;
				}
			}

			// Off yields an empty string rather than False, unlike the underline getter.
			return treatAsEnabled ? bool.TrueString : string.Empty;
		}

		private string GetColorFormattingValue()
		{
			var valueAttribute = GetValueAttribute();
			if (!valueAttribute.IsEmpty())
			{
				return GetColorValueFromHex(valueAttribute.Value);
			}

			return string.Empty;
		}

		private string GetRunFontsValue()
		{
			// Only the w:ascii font is taken; other font attributes on the element are ignored.
			var fontFamiliy = GetAttributeValueForEntity(_entity, "w:ascii");
			if (!string.IsNullOrEmpty(fontFamiliy))
			{
				return fontFamiliy;
			}

			return string.Empty;
		}

		private string GetAttributeValueForEntity(Entity entity, string attributeName)
		{
			var attribute = entity.Attributes.FirstOrDefault(f => f.Name == attributeName);
			var value = attribute.Value;
			if (!string.IsNullOrWhiteSpace(value))
			{
				return value;
			}

			return string.Empty;
		}

		private string GetSizeValue()
		{
			var valueAttribute = GetValueAttribute();
			if (valueAttribute.IsEmpty())
			{
				return string.Empty;
			}

			float number;
			if (!float.TryParse(valueAttribute.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out number))
			{
				return string.Empty;
			}

			// w:sz is in half-points, so "21" becomes "10.5", formatted with the invariant
			// culture.
			return (number / 2).ToString(CultureInfo.InvariantCulture);
		}

		private string GetHighlightValue()
		{
			var valueAttribute = GetValueAttribute();
			if (valueAttribute.IsEmpty())
			{
				return string.Empty;
			}

			return GetColorValueFromColorName(valueAttribute.Value);
		}

		private string GetVertAlignValue()
		{
			var valueAttribute = GetValueAttribute();
			if (valueAttribute.IsEmpty())
			{
				return string.Empty;
			}

			TextPosition.SuperSub textPosition;
			// Matching ignores case; a value that names no SuperSub member yields an empty string.
			if (!Enum.TryParse(valueAttribute.Value, true, out textPosition))
			{
				return string.Empty;
			}

			return textPosition.ToString();
		}

		private string GetColorValueFromColorName(string key)
		{
			string highlightColor;
			// Names missing from the table yield an empty string; found entries are hex strings
			// and go through the hex conversion below.
			if (WordFormattingConstants.HighlightColorTable.TryGetValue(key, out highlightColor))
			{
				return GetColorValueFromHex(highlightColor);
			}

			return string.Empty;
		}

	    private string GetColorValueFromHex(string hexValue)
		{
	        // "auto" returns the table's black entry as stored, without the hex-to-integer
	        // conversion.
	        if (hexValue == "auto")
	        {
	            return WordFormattingConstants.HighlightColorTable["black"];
	        }

	        // A leading "#" is stripped and the rest is parsed as base 16, so "FF0000" becomes
	        // "16711680".
	        return Convert.ToInt32(hexValue.Replace("#", string.Empty), 16).ToString(CultureInfo.InvariantCulture);
		}

		private Attribute GetValueAttribute()
		{
			return _entity.GetAttributeByName("w:val");
		}
		#endregion
	}
}
