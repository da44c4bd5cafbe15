/*
 * Translates one WordprocessingML run-property element (an Entity from the markup reader) into a
 * string value for formatting. GetFormattingValue stores the entity in _entity and dispatches on
 * its name; each helper then reads the entity's "w:val" attribute, or "w:ascii" for fonts, through
 * that field. An unrecognised element name, a missing attribute where one is needed, or a value
 * that does not parse all give string.Empty. Bool-like results use bool.ToString(), so they read
 * "True" or "False". Colours come back as decimal integers in invariant culture.
 */
using System;
using System.Globalization;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Framework.Formatting.TextPosition;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services
{
    internal class FormattingValueService
    {
        /// <summary>
        /// Holds the entity of the current GetFormattingValue call; every private helper reads it,
        /// so it must be set before any helper runs.
        /// </summary>
        private Entity _entity;

        public string GetFormattingValue(Entity entity)
        {
            _entity = entity;

            switch (_entity.Name)
            {
                // Bold and italic share one rule: the element on its own means on, and w:val can
                // switch it off.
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

        /// <summary>
        /// With no w:val the property is on, so the result is "True". "true" or "false" are parsed
        /// as booleans. An integer gives "True" only for 1, so "0" or "2" give "False". Any other
        /// text, such as "on", gives an empty string.
        /// </summary>
        private string GetBoolValue()
        {
            var value = GetValueAttribute();

            if (!value.IsEmpty())
            {
                bool boolResult;
            
                if (Boolean.TryParse((string)value.Value, out boolResult))
                {
                    return boolResult.ToString();
                }

                int intResult;

                if (Int32.TryParse((string)value.Value, out intResult))
                {
                    bool convertedToBool = intResult == 1 ? true : false;
                    return convertedToBool.ToString();
                }
                return string.Empty;
            }
            return true.ToString();
        }

        /// <summary>
        /// A missing w:val gives empty. "none" gives "False". Any other underline style, such as
        /// "single" or "double", gives "True".
        /// </summary>
        private string GetUnderlineFormattingValue()
        {
            var value = GetValueAttribute();

            if (value.IsEmpty())
            {
                return string.Empty;
            }

            if (value.Value != "none")
            {
                return bool.TrueString;
            }

            return bool.FalseString;
        }

        /// <summary>
        /// Starts as true so a bare element counts as struck through. A failed Boolean.TryParse
        /// sets value to false through the out parameter. An integer then decides: nonzero is true,
        /// zero is false. Unparsable text such as "abc" therefore ends false. The result is only
        /// ever "True" or empty, never "False".
        /// </summary>
        private string GetStrikeThroughFormattingValue()
        {
            var value = true;
            var attributeValue = GetValueAttribute();

            if (!attributeValue.IsEmpty() && !Boolean.TryParse((string)attributeValue.Value, out value))
            {
                int intResult;

                if (Int32.TryParse((string)attributeValue.Value, out intResult))
                {
                    value = intResult != 0;
                }
            }

            if (value)
            {
                return bool.TrueString;
            }

            return string.Empty;
        }

        private string GetColorFormattingValue()
        {
            var value = GetValueAttribute();

            if (!value.IsEmpty())
            {
                return GetColorValueFromHex((string)value.Value);
            }

            return string.Empty;
        }

        /// <summary>
        /// Only the w:ascii font is used; a missing or blank w:ascii gives empty.
        /// </summary>
        private string GetRunFontsValue()
        {
            var attributeValue = GetAttributeValueForEntity(_entity, "w:ascii");

            if (!String.IsNullOrEmpty(attributeValue))
            {
                return attributeValue;
            }

            return string.Empty;
        }

        /// <summary>
        /// Whitespace-only values are treated like missing ones and give empty.
        /// </summary>
        private string GetAttributeValueForEntity(Entity entity, string attributeName)
        {
            var attribute = entity.Attributes.FirstOrDefault(f => f.Name == attributeName);
            string result = attribute.Value;

            if (!string.IsNullOrWhiteSpace(result))
            {
                return result;
            }
            return string.Empty;
        }

        /// <summary>
        /// w:sz is measured in half-points, so halving gives points: "24" becomes "12", and "25"
        /// becomes "12.5". The output uses invariant culture, while the parse uses the current
        /// culture.
        /// </summary>
        private string GetSizeValue()
        {
            var value = GetValueAttribute();

            if(value.IsEmpty())
            {
                return string.Empty;
            }

            float result;            

            if (!Single.TryParse(value.Value, out result))
            {
                return string.Empty;
            }
            
            float resultInPoints = result/2f;
            
            return resultInPoints.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A highlight is a colour name, not hex. It is looked up in HighlightColorTable and the
        /// result is converted like a hex colour.
        /// </summary>
        private string GetHighlightValue()
        {
            var value = GetValueAttribute();

            if (value.IsEmpty())
            {
                return string.Empty;
            }

            return GetColorValueFromColorName((string)value.Value);
        }

        /// <summary>
        /// Parses case-insensitively into SuperSub and returns the enum member's own name. The
        /// input's casing is not kept. Text that matches no member gives empty.
        /// </summary>
        private string GetVertAlignValue()
        {
            var value = GetValueAttribute();

            if (value.IsEmpty())
            {
                return string.Empty;
            }

            SuperSub superSubResult;            

            if (!Enum.TryParse((string)value.Value, true, out superSubResult))
            {
                return string.Empty;   
            }

            var strResult = superSubResult.ToString();

            return strResult;
        }

        private string GetColorValueFromColorName(string key)
        {
            return GetColorValueFromHex(FormattingConstants.HighlightColorTable[key]);
        }

        /// <summary>
        /// The "#" is stripped, then the rest is read as base 16, so "FF0000" or "#FF0000" gives
        /// "16711680". "auto" skips the conversion and returns the table's "black" entry as it is.
        /// </summary>
        private string GetColorValueFromHex(string hexValue)
        {
            if (hexValue == "auto")
            {
                return FormattingConstants.HighlightColorTable["black"];
            }

            var color = Convert.ToInt32(hexValue.Replace("#", string.Empty), 16);
            return color.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns the first "w:val" attribute; callers test IsEmpty() for the case where there is
        /// none.
        /// </summary>
        private Infrastructure.MarkupReader.Attribute GetValueAttribute()
        {
            return _entity.Attributes.FirstOrDefault(e => e.Name == "w:val");
        }
    }
}
