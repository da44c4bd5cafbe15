/*
 * Supplies the workbook filter's own quick tags to the QuickTagBuilder base. These are five
 * formatting tag pairs, written as cf elements that share one end tag, and two hyphen placeholders
 * hidden from the toolbar. The SetQuickTagFormattingMetadata override looks each tag's command id
 * up in QuickTagMetadataRepository. Only the two hyphen placeholders find an entry there and
 * receive its key and value. GetTagWithCommandId gives other code a copy of one built tag's
 * markup, selected by default id.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.QuickTags
{
    /// <summary>
    /// Builds the quick tags offered for workbooks: formatting tag pairs and the placeholders of
    /// the non-breaking and optional hyphens, which the parser also uses for the hyphens it reads.
    /// </summary>
    internal class XlsxQuickTagBuilder : QuickTagBuilder
    {
        /// <summary>
        /// The display name shown for all five formatting pairs.
        /// </summary>
        private const string ContentFormattingDisplayName = "cf";
        /// <summary>
        /// The format of a cf start tag: {0} is a formatting property name and {1} is its value.
        /// For Bold, Italic and Underline the value is bool.TrueString, so the tag ends in ="True".
        /// </summary>
        private const string ContentFormattingStartTag = "<cf {0}=\"{1}\">";
        /// <summary>
        /// All five pairs close with this same end tag.
        /// </summary>
        private const string ContentFormattingEndTag = "</cf>";
        private readonly QuickTagMetadataRepository _quickTagMetadataRepository;

        public XlsxQuickTagBuilder(QuickTagMetadataRepository quickTagMetadataRepository)
        {
            _quickTagMetadataRepository = quickTagMetadataRepository;
        }

        /// <summary>
        /// Returns seven quick tags: the five formatting pairs and the two hyphen placeholders.
        /// </summary>
        protected override IEnumerable<IQuickTag> CustomQuickTags
        {
            get
            {
                // A new list is created on every read of the property.
                return new List<IQuickTag>
                {
                    CreateDefaultTagPair(QuickTagDefaultId.Bold, string.Format(ContentFormattingStartTag, Bold.Name, bool.TrueString), ContentFormattingEndTag, ContentFormattingDisplayName),
                    CreateDefaultTagPair(QuickTagDefaultId.Italic, string.Format(ContentFormattingStartTag, Italic.Name, bool.TrueString), ContentFormattingEndTag, ContentFormattingDisplayName),
                    CreateDefaultTagPair(QuickTagDefaultId.Underline, string.Format(ContentFormattingStartTag, Underline.Name, bool.TrueString), ContentFormattingEndTag, ContentFormattingDisplayName),
                    CreateDefaultTagPair(QuickTagDefaultId.Superscript, string.Format(ContentFormattingStartTag, TextPosition.Name, TextPosition.SuperSub.Superscript), ContentFormattingEndTag, ContentFormattingDisplayName),
                    CreateDefaultTagPair(QuickTagDefaultId.Subscript, string.Format(ContentFormattingStartTag, TextPosition.Name, TextPosition.SuperSub.Subscript), ContentFormattingEndTag, ContentFormattingDisplayName),
                    // The hyphens: shown as their signs, not on the toolbar.
                    CreateDefaultPlaceholder(QuickTagDefaultId.NonBreakingHyphen, "<char name=\"nonbreakinghyphen\"/>", "\u2011", displayOnToolBar: false),
                    CreateDefaultPlaceholder(QuickTagDefaultId.OptionalBreakHyphen, "<char name=\"softbreakhyphen\"/>", "\u00AC", displayOnToolBar: false)
                };
            }
        }

        /// <summary>
        /// A copy of the markup of the quick tag with the given default id.
        /// </summary>
        public T GetTagWithCommandId<T>(QuickTagDefaultId quickTagCommandId) where T : class, IAbstractTag
        {
            // First throws InvalidOperationException if no built tag has the given command id as
            // its CommandId.
            var quickTag = BuildQuickTags().First(tag => tag.CommandId == quickTagCommandId.ToString());
            // Only the first markup item is cloned and returned. The as cast yields null when that
            // item is not a T.
            return quickTag.MarkupDataContent[0].Clone() as T;
        }

        protected override void SetQuickTagFormattingMetadata(IQuickTag quickTag, IAbstractTag abstractTag)
        {
            // The parser table is keyed by the ToString of NonBreakingHyphen and
            // OptionalBreakHyphen. Every other command id, including each formatting pair, leaves
            // the tag's metadata unchanged.
            if (_quickTagMetadataRepository.TryGetParserMetadataForQuickTag(quickTag.CommandId, out var metadata))
            {
                abstractTag.TagProperties.SetMetaData(metadata.Key, metadata.Value);
            }
        }
    }
}
