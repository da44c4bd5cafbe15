using System.Collections.Generic;
using System.Drawing;
using Garletor.FileTypeSupport.Filters.BilingualWorkbench.Common;
using Garletor.FileTypeSupport.Filters.BilingualWorkbench.Entities;
using Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting;
using Garletor.FileTypeSupport.Framework.Formatting;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace Garletor.FileTypeSupport.Filters.BilingualWorkbench.Formatting
{
    /// <summary>
    /// Manages the styles specified in /word/styles.xml; it holds a reference to every style defined in the document.
    /// </summary>
    public class StylesManager
    {
        /// <summary>
        /// Stays empty when no style is named "Normal", so callers must check for empty before
        /// using it as a key.
        /// </summary>
        private readonly string NormalStyleId = string.Empty;
        private readonly string DefaulParagraphFontStyleId = string.Empty;
        /// <summary>
        /// Keyed by style id; each entry already holds the formatting merged from its whole BasedOn
        /// chain.
        /// </summary>
        private IDictionary<string, OpenXmlStyle> styles;

        /// <summary>
        /// Initializes a StylesManager instance based on a <see cref="StyleDefinitionsPart"/> instance.
        /// </summary>
        /// <param name="part">The <see cref="StyleDefinitionsPart"/> instance.</param>
        public StylesManager(StyleDefinitionsPart part)
        {
            styles = new Dictionary<string, OpenXmlStyle>();
            // Find the ids of the "Normal" and "Default Paragraph Font" styles...
            foreach (var s in part.Styles.Elements<Style>())
            {
                // Matching is on the display name, not the id, because style ids can differ
                // between documents.
                if (s.StyleName == null)
                {
                    continue;
                }
                if (s.StyleName.Val == "Normal")
                {
                    NormalStyleId = s.StyleId;
                }
                else if (s.StyleName.Val == "Default Paragraph Font")
                {
                    DefaulParagraphFontStyleId = s.StyleId;
                }
            }
            // Parse all styles, resolving the "BasedOn" references...
            var buffer = new Dictionary<string, IList<Style>>();
            // A child style may be listed before its base, so children are parked in a buffer
            // keyed by the base id until that base is added.
            this.ParseStyles(part.Styles.Elements<Style>(), buffer);
        }

        /// <summary>
        /// Parses the specified styles.
        /// </summary>
        /// <param name="styles">The styles.</param>
        /// <param name="buffer">The buffer.</param>
        private void ParseStyles(IEnumerable<Style> styles, Dictionary<string, IList<Style>> buffer)
        {
            // Styles whose base is never defined, or which sit in a BasedOn cycle, stay in the
            // buffer and are never added.
            foreach (Style s in styles)
            {
                OpenXmlStyle baseStyle = null;
                if (s.BasedOn != null)
                {
                    var baseStyleId = s.BasedOn.Val;
                    // The base is looked up in the parsed dictionary, so a base found here already
                    // has its own ancestors merged in.
                    baseStyle = this.GetStyle(baseStyleId);
                    if (baseStyle == null)
                    {
                        // The base style is not processed yet; add this style into a buffer for later processing.
                        IList<Style> list;
                        if (!buffer.TryGetValue(baseStyleId, out list))
                        {
                            list = new List<Style>();
                            buffer[baseStyleId] = list;
                        }
                        list.Add(s);
                        // The style is skipped for now; it is parsed once its base style is added.
                        continue;
                    }
                }

                // Parse the style...
                this.AddStyle(s, baseStyle);

                // Check if there exist some children styles in the buffer...
                IList<Style> children;
                // Children are parsed right after their base, so each child merges with a complete
                // parent; for example, C based on B based on A, listed as C, B, A, all resolve
                // when A is reached.
                if (buffer.TryGetValue(s.StyleId, out children))
                {
                    // Recursively parse the children styles...
                    buffer.Remove(s.StyleId);
                    this.ParseStyles(children, buffer);
                }
            }
        }

        /// <summary>
        /// Adds the specified style.
        /// </summary>
        /// <param name="style">The style.</param>
        /// <param name="parentStyle">The parent style.</param>
        private void AddStyle(Style style, OpenXmlStyle parentStyle = null)
        {
            var s = OpenXmlStyle.CreateFrom(style);
            if (parentStyle != null)
            {
                s.MergeWithParentStyle(parentStyle);
            }
            // A later style with the same id replaces the earlier one.
            this.styles[s.Id] = s;
        }

        /// <summary>
        /// Gets the style with the specified id or NULL if the style is not found.
        /// </summary>
        /// <param name="styleId">The id of the style to get.</param>
        /// <returns>Returns a <see cref="OpenXmlStyle"/> instance with the specified id or NULL if the style is not found.</returns>
        internal OpenXmlStyle GetStyle(string styleId)
        {
            Helper.CheckArgumentNotNull(styleId, "styleId");

            OpenXmlStyle style;
            if (this.styles.TryGetValue(styleId, out style))
            {
                return style;
            }
            return null;
        }

        /// <summary>
        /// Gets the formatting for paragraph.
        /// </summary>
        /// <param name="paragraphProperties">The paragraph properties.</param>
        /// <returns>Returns the created formatting group based on the paragraph properties specified.</returns>
        internal IFormattingGroup GetParagraphFormatting(ParagraphProperties paragraphProperties)
        {
            // Without paragraph properties the shared Normal group itself is returned, not a copy,
            // so callers must not change it.
            if (paragraphProperties == null)
            {
                if (!string.IsNullOrEmpty(this.NormalStyleId))
                {
                    return this.styles[this.NormalStyleId].FormattingGroup;
                }
                return new FormattingGroup();
            }
            var fg = new FormattingGroup();
            // A paragraph with no explicit style falls back to Normal; an unknown style id gives
            // empty formatting.
            var normalStyleId = paragraphProperties.ParagraphStyleId ==  null
                ? this.NormalStyleId : (string)paragraphProperties.ParagraphStyleId.Val;
            OpenXmlStyle style;
            // When no Normal style exists the key is an empty string, which matches no entry, so
            // empty formatting results.
            if (this.styles.TryGetValue(normalStyleId, out style))
            {
                // Style formatting is only an underride, so any value already set in the group
                // keeps priority.
                fg.UnderrideWith(style.FormattingGroup);                
            }

            return fg;
        }

        /// <summary>
        /// Gets the formatting for character.
        /// </summary>
        /// <param name="runProperties">The run properties.</param>
        /// <param name="formattingToSkip">The formatting to skip.</param>
        /// <returns>Returns the created formatting group based on the run properties specified.</returns>
        internal FormattingGroupDescription GetCharacterFormatting(RunProperties runProperties, IFormattingGroup formattingToSkip)
        {
            var description = BWFormatting.CreateInlineFormatting(runProperties, formattingToSkip);
            // Runs with no character style fall back to Default Paragraph Font.
            var runStyleId = runProperties.RunStyle == null ? this.DefaulParagraphFontStyleId : (string)runProperties.RunStyle.Val;
            OpenXmlStyle style;
            if (this.styles.TryGetValue(runStyleId, out style))
            {
                // Underride keeps the run's direct formatting ahead of the style's formatting.
                description.FormattingGroup.UnderrideWith(style.FormattingGroup);
            }
            return description;
        }
    }
}
