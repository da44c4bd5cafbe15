using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.ContentControls
{
    /// <summary>
    /// Turns a content control whose content is not translated into one placeholder that keeps the
    /// control's whole markup, so the writer can put it back as it was read.
    /// </summary>
    internal class ContentControlPlaceholderService : IContentControlPlaceholderService
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly ContentControlParserContext _contentControlParserContext;
        private readonly ContentControlAbstractTagService _contentControlAbstractTagService;
        private readonly GarletorFrameworkService _garletorFrameworkService;

        public ContentControlPlaceholderService(DocxParserContext docxParserContext,
            ContentControlParserContext contentControlParserContext,
            ContentControlAbstractTagService contentControlAbstractTagService,
            GarletorFrameworkService garletorFrameworkService)
        {
            _docxParserContext = docxParserContext;
            _contentControlParserContext = contentControlParserContext;
            _contentControlAbstractTagService = contentControlAbstractTagService;
            _garletorFrameworkService = garletorFrameworkService;
        }

        /// <summary>
        /// The saved entities run from the w:sdtContent start tag to its end tag, so the markup is
        /// completed with the w:sdt start, the control's properties and the w:sdt end tag. A locked
        /// control is marked so its markup is written back untouched.
        /// </summary>
        public virtual void CreateContentControlPlaceholder()
        {
            var placeholder = CreateBasicContentControlPlaceholder("contentcontrol");

            var fullSdtContentInnerXml = "<w:sdt>"
                                         + _contentControlParserContext.ContentControlInnerXml
                                         + _contentControlParserContext.GetSdtContentPreservedEntities()
                                         + "</w:sdt>";
            placeholder.TagProperties.SetMetaData("FullSdtContentInnerXml", fullSdtContentInnerXml);

            if (_contentControlParserContext.IsLockedContentControl)
            {
                placeholder.TagProperties.SetMetaData("LockedContentControlPlaceholder", bool.TrueString);
            }

            _contentControlParserContext.ClearSdtContentPreservedEntites();

            if (_contentControlParserContext.CurrentRevisionMarker != null)
            {
                _contentControlParserContext.CurrentRevisionMarker.Add(placeholder);
                _docxParserContext.CurrentContainer.Add(_contentControlParserContext.CurrentRevisionMarker);
                return;
            }

            _docxParserContext.CurrentContainer.Add(placeholder);
        }

        public virtual IPlaceholderTag CreateBasicContentControlPlaceholder(string drarovexTagName)
        {
            var placeholder = _garletorFrameworkService.CreatePlaceholder(
                _contentControlAbstractTagService.ContentControlName(EntityType.EmptyTag, drarovexTagName));
            placeholder.Properties.DisplayText = _contentControlAbstractTagService.DisplayText;
            _contentControlAbstractTagService.AddMetadataToTag(placeholder);
            return placeholder;
        }
    }
}
