/*
 * Adds a kerning flag to a string tag when either unknown kerning attribute differs from its
 * default, unless settings ask to skip tracking and kerning. Only true is written, never the
 * kerning method or amount. FormattingToRemove lists two attrib-prefixed kerning names.
 */
using System.Collections.Generic;
using System.Text;
using Garletor.FileTypeSupport.Filters.Icml.Auxiliary;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Icml.DynamicParser
{
    internal sealed class KerningFormattingConverter : IFormattingToStringConverter
    {
        public IEnumerable<string> FormattingToRemove
        {
            get
            {
                yield return "attribKerningMethod";
                yield return "attribKerningValue";
            }
        }

        public string AlwaysDisplayFormatting
        {
            get { return "kerning"; }
        }

        public void FormattingToString(IFormattingGroup formatting, StringBuilder stringTag, StylesManager styleManager)
        {
            // When the skip setting is on, nothing is appended, whatever the attributes hold.
            if (!styleManager.Settings.SkipTrackingAndKerning)
            {
                // Either condition is enough: KerningMethod other than $ID/None, or KerningValue
                // other than the text 0. Because the comparison is on strings, a value such as 0.0
                // still counts as kerning.
                if ((formatting.ContainsUnknownAttribute("KerningMethod") && formatting.UnknownAttributeValue("KerningMethod") != "$ID/None") ||
                    (formatting.ContainsUnknownAttribute("KerningValue") && formatting.UnknownAttributeValue("KerningValue") != "0"))
                {
                    stringTag.Append(" kerning=\"true\"");
                }
            }
        }
    }
}
