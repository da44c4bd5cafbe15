using System;
using System.Collections.Generic;
using System.Text;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Filters.Icml.Auxiliary;

namespace Garletor.FileTypeSupport.Filters.Icml.DynamicParser
{
    /// <summary>
    /// Read and write the original source file advancedformatging attributes.
    /// </summary>
    internal sealed class AdvancedFormattingConverter: IFormattingToStringConverter
    {
        #region IFormattingToStringConverter Members

        /// <summary>
        /// Get all unknown attributes that must be removed.
        /// </summary>
        public IEnumerable<string> FormattingToRemove
        {
            get 
            {
                // The names removed here carry an "attrib" prefix, but FormattingToString checks
                // the bare names. Both lists must change together when an attribute is added.
                yield return "attribHorizontalScale";
                yield return "attribVerticalScale";
                yield return "attribBaselineShift";
                yield return "attribSkew";
            }
        }

        /// <summary>
        /// The formatting if it should be displayed with priority.
        /// </summary>
        public string AlwaysDisplayFormatting
        {
            // This must equal the attribute name that FormattingToString appends, so the two
            // strings have to stay identical.
            get { return "advancedformatting"; }
        }

        /// <summary>
        /// Convert the formatting into unknown attributes.
        /// </summary>
        /// <param name="formatting">The attributes to convert.</param>
        /// <param name="stringTag">The output tag.</param>
        /// <param name="styleManager">A style manager.</param>
        public void FormattingToString(IFormattingGroup formatting, StringBuilder stringTag, StylesManager styleManager)
        {
            if (formatting.ContainsUnknownAttribute("HorizontalScale") ||
                formatting.ContainsUnknownAttribute("VerticalScale") ||
                formatting.ContainsUnknownAttribute("BaselineShift") ||
                formatting.ContainsUnknownAttribute("Skew"))
            {
                // The leading space separates this from the attributes already in the tag. It is
                // appended at most once, however many of the four attributes are present.
                stringTag.Append(" advancedformatting=\"true\"");
            }
        }

        #endregion
    }
}
