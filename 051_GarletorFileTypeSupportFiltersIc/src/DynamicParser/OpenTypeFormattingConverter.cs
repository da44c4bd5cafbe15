/*
 * Flags a tag as carrying OpenType typographic formatting. FormattingToString checks a formatting
 * group for a fixed set of OpenType-related attributes and, if at least one qualifies, appends a
 * single opentype="true" attribute to the tag being built. FormattingToRemove lists the attribute
 * names that go with that marker, and AlwaysDisplayFormatting returns the same opentype name. The
 * style manager argument is not read.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Filters.Icml.Auxiliary;

namespace Garletor.FileTypeSupport.Filters.Icml.DynamicParser
{
    /// <summary>
    /// Read and write the original source file open type formatging attributes.
    /// </summary>
    internal sealed class OpenTypeFormattingConverter: IFormattingToStringConverter
    {
        #region IFormattingToStringConverter Members

        /// <summary>
        /// Get all unknown attributes that must be removed.
        /// </summary>
        public IEnumerable<string> FormattingToRemove
        {
            // As an iterator, this builds the sequence again on each enumeration and caches
            // nothing.
            get 
            {
                yield return "attribOTFFigureStyle";
                yield return "attribOTFOrdinal";
                yield return "attribOTFFraction";
                yield return "attribOTFDiscretionaryLigature";
                yield return "attribOTFTitling";
                yield return "attribPositionalForm";
                yield return "attribOTFSlashedZero";
                yield return "attribOTFStylisticSets";
                yield return "attribOTFContextualAlternate";
                yield return "attribOTFSwash";
                // This name has no attrib prefix, which matches the plain Capitalization key that
                // FormattingToString reads through Contains and the indexer.
                yield return "Capitalization";
                yield return "attribPosition";
                yield return "attribOTFOverlapSwash";
                yield return "attribOTFStylisticAlternate";
                yield return "attribOTFJustificationAlternate";
                yield return "attribOTFStretchedAlternate";
            }
        }

        /// <summary>
        /// The formatting if it should be displayed with priority.
        /// </summary>
        public string AlwaysDisplayFormatting
        {
            // This is the same name as the attribute that FormattingToString appends.
            get { return "opentype"; }
        }

        /// <summary>
        /// Convert the formatting into unknown attributes.
        /// </summary>
        /// <param name="formatting">The attributes to convert.</param>
        /// <param name="stringTag">The output tag.</param>
        /// <param name="styleManager">A style manager.</param>
        public void FormattingToString(IFormattingGroup formatting, StringBuilder stringTag, StylesManager styleManager)
        {
            // The tests are joined with ||, so checking stops at the first match and the marker is
            // appended at most once. Capitalization counts only when its string value is exactly
            // CapToSmallCap. Position counts only when its value is something other than
            // Superscript, Subscript or Normal, so Position=Subscript leaves the tag unchanged and
            // any other value sets the marker.
            if (formatting.ContainsUnknownAttribute("OTFFigureStyle") ||
                formatting.ContainsUnknownAttribute("OTFOrdinal") ||
                formatting.ContainsUnknownAttribute("OTFFraction") ||
                formatting.ContainsUnknownAttribute("OTFDiscretionaryLigature") ||
                formatting.ContainsUnknownAttribute("OTFTitling") ||
                formatting.ContainsUnknownAttribute("PositionalForm") ||
                formatting.ContainsUnknownAttribute("OTFSlashedZero") ||
                formatting.ContainsUnknownAttribute("OTFStylisticSets") ||
                formatting.ContainsUnknownAttribute("OTFContextualAlternate") ||
                formatting.ContainsUnknownAttribute("OTFSwash") ||
                (formatting.Contains("Capitalization") && formatting["Capitalization"].StringValue == "CapToSmallCap") ||
                (formatting.ContainsUnknownAttribute("Position") && formatting.UnknownAttributeValue("Position") != "Superscript" &&
                    formatting.UnknownAttributeValue("Position") != "Subscript" &&
                    formatting.UnknownAttributeValue("Position") != "Normal") ||
                formatting.ContainsUnknownAttribute("OTFOverlapSwash") ||
                formatting.ContainsUnknownAttribute("OTFStylisticAlternate") ||
                formatting.ContainsUnknownAttribute("OTFJustificationAlternate") ||
                formatting.ContainsUnknownAttribute("OTFStretchedAlternate"))
            {
                // The leading space keeps the attribute apart from any text already in the
                // builder.
                stringTag.Append(" opentype=\"true\"");
            }
        }

        #endregion
    }
}
