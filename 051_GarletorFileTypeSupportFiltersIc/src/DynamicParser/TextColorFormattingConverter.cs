/*
 * Maps the ICML FillColor attribute to a TextColor formatting item and back to a color attribute
 * on a string tag. StringToFormatting looks the id up in the StylesManager. On a hit it stores the
 * TextColor plus a ColorId item holding the raw id; on a miss it keeps the id only as
 * attribFillColor. FormattingToString relies on that pairing: it checks for TextColor but reads
 * ColorId to get a display name.
 */
using Garletor.FileTypeSupport.Filters.Icml.Auxiliary;
using Garletor.FileTypeSupport.Framework.Formatting;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.Icml.DynamicParser
{
    internal sealed class TextColorFormattingConverter : IFormattingConverter
    {
        public IEnumerable<string> AttributesToRemove
        {
            get
            {
                yield return "FillColor";  // to avoid duplicate when non-known attributes added to the generated HTML
            }
        }

        public IEnumerable<string> FormattingToRemove
        {
            get
            {
                yield return TextColor.Name;
                yield return "ColorId"; // to parse attr that are known
            }
        }

        public string AlwaysDisplayFormatting
        {
            get { return null; }
        }

        public void FormattingToString(IFormattingGroup formatting, StringBuilder stringTag, StylesManager styleManager)
        {
            if (formatting.ContainsKey(TextColor.Name))
            {
                // This cast and indexer require a ColorId item whenever TextColor is present,
                // which StringToFormatting provides by adding both together.
                var color = (UnknownFormatting)formatting["ColorId"];
                string displayName = styleManager.GetColorDisplayName(color.Value);
                stringTag.AppendFormat(CultureInfo.InvariantCulture, " color=\"{0}\"", displayName);
            }
        }

        public void StringToFormatting(string formattingString, IFormattingGroup formatting, StylesManager styleManager, IFormattingItemFactory formattingFactory)
        {
            // Including the equals sign and quote means an attribute such as FillColorTint=" does
            // not trigger parsing.
            if (formattingString.IndexOf("FillColor=\"", System.StringComparison.Ordinal) != -1)
            {
                string attrVal = StringHelper.AttributeValue(formattingString, "FillColor", "");
                // The lookup uses the raw attribute value as the color id.
                TextColor colorByStylePath = styleManager.GetColorById(attrVal);
                if (colorByStylePath != null)
                {
                    formatting.Add(colorByStylePath);
                    formatting.Add(formattingFactory.Other("ColorId", attrVal));
                }
                else
                {
                    // An unresolved id is kept under attribFillColor rather than dropped, and no
                    // TextColor or ColorId is added.
                    formatting.Add(formattingFactory.Other("attribFillColor", attrVal));
                }
            }
        }
    }
}
