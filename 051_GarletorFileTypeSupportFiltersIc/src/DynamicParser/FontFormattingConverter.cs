/*
 * Turns a font name formatting item into a font attribute appended to a string tag.
 * FormattingToRemove reports the same font name item, and when the group lacks that item nothing
 * is added.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Icml.DynamicParser
{
    internal sealed class FontFormattingConverter : IFormattingToStringConverter
    {
        public IEnumerable<string> FormattingToRemove
        {
            get
            {
                yield return FontName.Name;
            }
        }
        public string AlwaysDisplayFormatting
        {
            get { return null; }
        }

        public void FormattingToString(IFormattingGroup formatting, StringBuilder stringTag, StylesManager styleManager)
        {
            if (formatting.ContainsKey(FontName.Name))
            {
                // The value is inserted as stored. For example, the font name Arial gives
                // font="Arial", with a leading space that separates it from earlier attributes.
                stringTag.AppendFormat(CultureInfo.InvariantCulture, " font=\"{0}\"", formatting[FontName.Name].StringValue);
            }
        }
    }
}
