/*
 * Builds the list of quick tags offered while translating Photoshop text. Formatting quick tags
 * are "cf" tag pairs, and their start content is written by Start in the same format the parser
 * uses for its own formatting tags. Each pair also carries a formatting item that says what it
 * switches on or off. Text pairs insert a pair of quotation marks around the selection. The
 * framework's default bidi quick tags come last.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Photoshop.Constants;
using Garletor.FileTypeSupport.Framework.Core.Utilities.IntegrationApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.Photoshop.QuickInsert
{
    /// <summary>
    /// The quick tags of the Photoshop file type: "cf" tag pairs that switch a formatting on or off (their ids are the
    /// ones the writer maps back to text styles), and the quotation marks of some languages.
    /// </summary>
    internal class PhotoshopQuickTagBuilder : AbstractQuickTagBuilder
    {
        /// <summary>
        /// Default bold, italic, superscript and subscript come through CreateDefaultTagPair under
        /// the framework's default ids. The other formatting tags are built with the command ids in
        /// QuickTagConstants.
        /// </summary>
        public IList<IQuickTag> BuildStandardQuickTags()
        {
            var quickTags = new List<IQuickTag>
            {
                CreateDefaultTagPair(QuickTagDefaultId.Bold, Start(new Bold(true)), FormattingConstants.ContentFormattingEnd, FormattingConstants.ContentFormattingTag),
                CreateDefaultTagPair(QuickTagDefaultId.Italic, Start(new Italic(true)), FormattingConstants.ContentFormattingEnd, FormattingConstants.ContentFormattingTag),
                CreateDefaultTagPair(QuickTagDefaultId.Superscript, Start(new TextPosition(TextPosition.SuperSub.Superscript)), FormattingConstants.ContentFormattingEnd, FormattingConstants.ContentFormattingTag),
                CreateDefaultTagPair(QuickTagDefaultId.Subscript, Start(new TextPosition(TextPosition.SuperSub.Subscript)), FormattingConstants.ContentFormattingEnd, FormattingConstants.ContentFormattingTag),
                FormattingTagPair(QuickTagConstants.Underline, StringResources.NoUnderlineName, StringResources.NoUnderlineDescription, new Underline(true)),
                FormattingTagPair(QuickTagConstants.Strike, StringResources.StrikethroughName, StringResources.StrikethroughDescription, new Strikethrough(true)),
                FormattingTagPair(QuickTagConstants.NoBold, StringResources.NoBoldName, StringResources.NoBoldDescription, new Bold(false)),
                FormattingTagPair(QuickTagConstants.NoItalic, StringResources.NoItalicsName, StringResources.NoItalicsDescription, new Italic(false)),
                FormattingTagPair(QuickTagConstants.NoSuperscript, StringResources.NoSuperscriptName, StringResources.NoSuperscriptDescription, new TextPosition(TextPosition.SuperSub.Normal)),
                FormattingTagPair(QuickTagConstants.NoSubscript, StringResources.NoSubscriptName, StringResources.NoSubscriptDescription, new TextPosition(TextPosition.SuperSub.Normal)),
                CreateTextPair(QuickTagConstants.GermanQuotes, null, StringResources.GermanQuotesQuickTagDescription, "\u201E", "\u201C", "\u201E\u201C"),
                CreateTextPair(QuickTagConstants.EnglishStraightQuotes, null, StringResources.EnglishStraightQuotesQuickTagDescription, "\"", "\"", "\"\""),
                CreateTextPair(QuickTagConstants.FrenchQuotes, null, StringResources.FrenchQuotesQuickTagDescription, "\u00AB\u00A0", "\u00A0\u00BB", "\u00AB\u00BB")
            };

            // The bidi tags are appended after all filter-specific tags, so they come last in the
            // returned list.
            quickTags.AddRange(CreateDefaultBidiQuickTags());
            return quickTags;
        }

        /// <summary>
        /// Every tag built here uses the shared end content and display tag from
        /// FormattingConstants, so only the start content and the attached formatting vary.
        /// </summary>
        private IQuickTag FormattingTagPair(string commandId, string name, string description, IFormattingItem formatting)
        {
            return CreateTagPair(commandId, Start(formatting), FormattingConstants.ContentFormattingEnd, FormattingConstants.ContentFormattingTag,
                name, description, null, null, true, CreateFormatting(formatting), true);
        }

        /// <summary>
        /// "&lt;cf bold="True"&gt;" and the like, as the parser writes its own formatting tags.
        /// </summary>
        private static string Start(IFormattingItem formatting)
        {
            // TextPosition values are lowercased in the same way
            // TagPairContentDisplayFormatterService writes them, so a quick tag's start content
            // matches a parsed tag for the same formatting. A formatting name with no entry in
            // TagContentNameFormats gives an empty attribute, and the start tag then has no
            // attributes.
            var attribute = FormattingConstants.TagContentNameFormats.TryGetValue(formatting.FormattingName, out var format)
                ? string.Format(System.Globalization.CultureInfo.InvariantCulture, format,
                    formatting.FormattingName == TextPosition.Name ? formatting.StringValue.ToLowerInvariant() : formatting.StringValue)
                : string.Empty;
            // The invariant culture keeps the tag content the same whatever culture the machine
            // uses.
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, FormattingConstants.ContentFormattingStart, attribute);
        }
    }
}
