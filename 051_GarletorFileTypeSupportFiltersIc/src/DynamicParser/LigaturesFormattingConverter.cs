/*
 * Copies the unknown Ligatures attribute value verbatim into a ligatures attribute on a string
 * tag. Unlike tracking and kerning, the value is not compared against a default, and no setting
 * suppresses it.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Garletor.FileTypeSupport.Filters.Icml.Auxiliary;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Icml.DynamicParser
{
    internal sealed class LigaturesFormattingConverter : IFormattingToStringConverter
    {
        public IEnumerable<string> FormattingToRemove
        {
            get
            {
                yield return "attribLigatures";
            }
        }

        public string AlwaysDisplayFormatting
        {
            get { return "ligatures"; }
        }

        public void FormattingToString(IFormattingGroup formatting, StringBuilder stringTag, StylesManager styleManager)
        {
            // Any present value is written as it stands. Only an absent attribute adds nothing.
            if (formatting.ContainsUnknownAttribute("Ligatures"))
            {
                stringTag.AppendFormat(CultureInfo.InvariantCulture, " ligatures=\"{0}\"", formatting.UnknownAttributeValue("Ligatures"));
            }
        }
    }
}
