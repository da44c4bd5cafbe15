using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    /// <summary>
    /// Puts the run properties gathered on the formatting placeholder onto the content formatting
    /// tag pair of the run: its metadata, the tag it is shown with, the formatting the editor
    /// shows, and whether its tags can be hidden (only when all it carries can be shown and no
    /// character style names it).
    /// </summary>
    internal class ContentFormattingMergerService
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly FormattingContext _formattingContext;
        private readonly ContentFormattingTagNameService _contentFormattingTagNameService;
        private readonly ContentFormattingPlaceholderService _contentFormattingPlaceholderService;

        public ContentFormattingMergerService(DocxParserContext docxParserContext, FormattingContext formattingContext,
            ContentFormattingTagNameService contentFormattingTagNameService, ContentFormattingPlaceholderService contentFormattingPlaceholderService)
        {
            _docxParserContext = docxParserContext;
            _formattingContext = formattingContext;
            _contentFormattingTagNameService = contentFormattingTagNameService;
            _contentFormattingPlaceholderService = contentFormattingPlaceholderService;
        }

        /// <summary>
        /// Merges into the current container when it is a content formatting tag pair; the
        /// placeholder is used up either way.
        /// </summary>
        public virtual void MergeFormattingIntoCurrentContentFormatting()
        {
            var placeholder = _formattingContext.LastFormattingPlaceholder;
            _formattingContext.LastFormattingPlaceholder = null;
            if (placeholder == null || !(GetTargetTagPair() is ITagPair tagPair))
            {
                return;
            }

            Merge(placeholder, tagPair);
        }

        protected virtual ITagPair GetTargetTagPair()
        {
            return _docxParserContext.CurrentContainer is ITagPair tagPair && IsContentFormatting(tagPair) ? tagPair : null;
        }

        protected void Merge(IPlaceholderTag placeholder, ITagPair tagPair)
        {
            foreach (var metaData in placeholder.Properties.MetaData.ToList())
            {
                tagPair.StartTagProperties.SetMetaData(metaData.Key, metaData.Value);
            }

            var metaDataList = tagPair.StartTagProperties.MetaData.ToList();
            tagPair.StartTagProperties.TagContent = _contentFormattingTagNameService.CreateContentFormattingTagName(metaDataList, EntityType.StartTag, "cf");
            var runStyle = tagPair.StartTagProperties.GetMetaData("rStyle");
            if (!string.IsNullOrEmpty(runStyle))
            {
                tagPair.StartTagProperties.DisplayText = runStyle;
                tagPair.EndTagProperties.DisplayText = runStyle;
            }

            var canHide = string.IsNullOrEmpty(runStyle) && !_contentFormattingTagNameService.HasNonDisplayableFormattings(metaDataList);
            tagPair.StartTagProperties.CanHide = canHide;
            tagPair.EndTagProperties.CanHide = canHide;
            _contentFormattingPlaceholderService.AddFormatting(tagPair);
        }

        protected static bool IsContentFormatting(ITagPair tagPair)
        {
            return tagPair.StartTagProperties.MetaDataContainsKey("ContentFormattingTagPairTypeKey");
        }
    }
}
