#region Using directives

using Garletor.FileTypeSupport.Filters.Icml.DynamicParser;
using System.Linq;

#endregion

namespace Garletor.FileTypeSupport.Filters.Icml.Datacontainers
{
    /// <summary>
    /// Document footnote options container
    /// Contains information about markers, numbering style, separator and rules
    /// </summary>
    internal sealed class DocumentFootnoteOptions
    {
        /// <summary>
        /// Holder of separator text
        /// </summary>
        private string separatorText;

        /// <summary>
        /// Constructor
        /// </summary>
        public DocumentFootnoteOptions()
        {
            // Starts empty, so the getter never returns null even before any value is assigned.
            separatorText = string.Empty;
        }

        /// <summary>
        /// Number to start marker by
        /// </summary>
        public int StartAt { get; set; }

        /// <summary>
        /// Text to add before marker
        /// </summary>
        public string Prefix { get; set; }

        /// <summary>
        /// Text to add after marker
        /// </summary>
        public string Suffix { get; set; }

        /// <summary>
        /// Text to separate footnote from text
        /// </summary>
        public string SeparatorText
        {
            get
            {
                return separatorText;
            }

            set
            {
                // Null and empty are both stored as an empty string; any other value has its
                // Unicode character notation converted before it is kept.
                if (string.IsNullOrEmpty(value))
                {
                    separatorText = string.Empty;
                }
                else
                {
                    separatorText = IcmlToFramework.ReplaceUnicodeCharacters(value);
                }
            }
        }

        /// <summary>
        /// Style of footnote
        /// </summary>
        public string FootnoteTextStyle { get; set; }

        /// <summary>
        /// Style of marker
        /// </summary>
        public string FootnoteMarkerStyle { get; set; }

        /// <summary>
        /// Numbering style for markers
        /// </summary>
        public string FootnoteNumberingStyle { get; set; }

        /// <summary>
        /// Specifies a value that restarts footnote numbering.
        /// </summary>
        public string RestartNumbering { get; set; }

        /// <summary>
        /// If true markers showes with pre/sufixes
        /// </summary>
        public string ShowPrefixSuffix { get; set; }

        /// <summary>
        /// Specifies the gutter space between a footnote divider
        /// and the first footnote, inILST units.
        /// </summary>
        public double SpaceBetween { get; set; }

        /// <summary>
        /// Only used when using automatic footnote numbering
        /// Specifies the gutter space between markers.
        /// </summary>
        public double Spacer { get; set; }

        /// <summary>
        /// Specifies how the first baseline of text in a
        /// footnote is positioned relative to the footnote space.
        /// </summary>
        public string FootnoteFirstBaselineOffset { get; set; }

        /// <summary>
        /// Specifies the minimum allowable value for a baseline offset.
        /// </summary>
        public double FootnoteMinimumFirstBaselineOffset { get; set; }

        /// <summary>
        /// <para>true, A footnote is placed at the end of the text or at the end of the
        /// text after the text triggering the footnote. If disabled,
        /// the footnote will be positioned after the baseline of the
        /// current line and at the beginning of anchor text (if
        /// positioned on the same line).</para>

        /// <para>false: A footnote will be placed at the beginning of the anchor text</para>
        /// </summary>
        public bool EosPlacement { get; set; }

        /// <summary>
        /// true to turn off normal footnote splitting
        /// (footnotes appear completely in a column)
        /// </summary>
        public bool NoSplitting { get; set; }

        /// <summary>
        /// true if rule is on
        /// </summary>
        public bool RuleOn { get; set; }

        /// <summary>
        /// Sepcifies the line weight of a rule, in ILST units.
        /// </summary>
        public double RuleLineWeight { get; set; }

        /// <summary>
        /// Specifies the tint of the rule color.
        /// If no rule color is specified, 
        /// the character color defined attribute
        /// will be used.
        /// </summary>
        public double RuleTint { get; set; }

        /// <summary>
        /// Specifies the tint of the gap color.
        /// </summary>
        public double RuleGapTint { get; set; }

        /// <summary>
        /// true to enable overprint of the gap color. 
        /// If no gap color is specified, the paper color will be
        /// overprinted.
        /// </summary>
        public bool RuleGapOverprint { get; set; }

        /// <summary>
        /// true to enable overprint of the rule color
        /// </summary>
        public bool RuleOverprint { get; set; }

        /// <summary>
        /// Specifies the left indent of the rule relative to the
        /// footnote text frame, in ILST units.
        /// </summary>
        public double RuleLeftIndent { get; set; }

        /// <summary>
        /// Specifies the width of the rule
        /// </summary>
        public double RuleWidth { get; set; }

        /// <summary>
        /// RuleOffset specifies how much space to put between
        /// the text baseline and the footnote rule, in ILST units.
        /// </summary>
        public double RuleOffset { get; set; }

        /// <summary>
        /// true to display a rule above footnotes that
        /// continue on the next page of the document
        /// </summary>
        public bool ContinuingRuleOn { get; set; }

        /// <summary>
        /// Sepcifies the line weight of a rule, in ILST units.
        /// </summary>
        public double ContinuingRuleLineWeight { get; set; }

        /// <summary>
        /// Specifies the tint of the rule color.
        /// </summary>
        public double ContinuingRuleTint { get; set; }

        /// <summary>
        /// Specifies the tint of the gap color.
        /// </summary>
        public double ContinuingRuleGapTint { get; set; }

        /// <summary>
        /// true to enable overprint of the rule color
        /// </summary>
        public bool ContinuingRuleOverprint { get; set; }

        /// <summary>
        /// true to enable overprint of the gap color.
        /// </summary>
        public bool ContinuingRuleGapOverprint { get; set; }

        /// <summary>
        /// Specifies the left indent of the rule relative to the
        /// footnote text frame, in ILST units.
        /// </summary>
        public double ContinuingRuleLeftIndent { get; set; }

        /// <summary>
        /// Specifies the width of the rule
        /// </summary>
        public double ContinuingRuleWidth { get; set; }

        /// <summary>
        /// ContinuingRuleOffset specifies how much space to put between
        /// the text baseline and the footnote rule, in ILST units.
        /// </summary>
        public double ContinuingRuleOffset { get; set; }

        /// <summary>
        /// Defines the rule type
        /// </summary>
        public string RuleType { get; set; }

        /// <summary>
        /// Specifies the color of the rule.If RuleColor is set to Text Color or DefaultColor (paper color), the character color defined attribute 
        /// </summary>
        public string RuleColor { get; set; }

        /// <summary>
        /// Defines the color of the gap
        /// </summary>
        public string RuleGapColor { get; set; }

        /// <summary>
        /// Specifies where footnote markers are placed relative
        /// to the footnote text
        /// </summary>
        public string MarkerPositioning { get; set; }

        /// <summary>
        /// Specifies the rule type for continuing footnotes
        /// </summary>
        public string ContinuingRuleType { get; set; }

        /// <summary>
        /// Specifies the color of the
        /// continuing rule below a footnote
        /// </summary>
        public string ContinuingRuleColor { get; set; }

        /// <summary>
        /// Specifies the gap color of the
        /// continuing rule below a footnote
        /// </summary>
        public string ContinuingRuleGapColor { get; set; }
    }
}
