using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services.ContentControls
{
    /// <summary>
    /// Decides how a block-level content control is represented: as a placeholder paragraph ahead
    /// of its content, or as a tag pair wrapping its one paragraph.
    /// </summary>
    internal class BlockContentControlProcessingService : IContentControlProcessingService
    {
        private readonly ContentControlParserContext _contentControlParserContext;
        private readonly ContentControlTagPairService _contentControlTagPairService;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly ContentControlPlaceholderService _contentControlPlaceholderService;

        public BlockContentControlProcessingService(ContentControlParserContext contentControlParserContext, ContentControlTagPairService contentControlTagPairService, GarletorFrameworkService garletorFrameworkService, ContentControlPlaceholderService contentControlPlaceholderService)
        {
            _contentControlParserContext = contentControlParserContext;
            _contentControlTagPairService = contentControlTagPairService;
            _garletorFrameworkService = garletorFrameworkService;
            _contentControlPlaceholderService = contentControlPlaceholderService;
        }

        public virtual void Process()
        {
            DrarovexContentControlTagSpecification drarovexTagSpecification = _contentControlParserContext.GetDrarovexTagSpecification();
            if (drarovexTagSpecification.IsHandledAsPlaceholderTagWithTranslatableText())
            {
                ProcessAsPlaceholderTagWithTranslatableText();
            }
            else
            {
                CreateTagPairForSingleParagraphContentControl();
            }
        }

        private void ProcessAsPlaceholderTagWithTranslatableText()
        {
            // The new unit holds only the placeholder. It is marked so that
            // FirstContentControlParagraphUnit can find it later.
            var paragraphUnit = _garletorFrameworkService.CreateParagraphUnit();
            var placeholder = CreatePlaceholder();

            paragraphUnit.Source.Add(placeholder);

            paragraphUnit.SetDefaultContextMetadata("ParagraphForPlaceholderWithTranslatableContent", true.ToString());

            // Inserting uses FindIndex. With no main paragraph unit, FindIndex gives -1 and
            // List.Insert throws.
            _contentControlParserContext.InsertBeforeFirstMainContentControlParagraphUnit(paragraphUnit);
        }

        private void CreateTagPairForSingleParagraphContentControl()
        {
            // A tag pair can only wrap one paragraph. With zero main units, or with two or more,
            // nothing is added.
            if (!_contentControlParserContext.NumberOfContentControlMainParagraphUnitsEqual(1))
            {
                return;
            }

            var paragraphUnit = _contentControlParserContext.FirstContentControlParagraphUnit();

            // Structure units carry no translatable source, so they get no tag pair.
            if (paragraphUnit == null || paragraphUnit.IsStructure)
            {
                return;
            }

            var tagPair = _contentControlTagPairService.CreateContentControlTagPair();

            // Marked as a block control so the writer can tell it apart from inline controls.
            tagPair.TagProperties.SetMetaData("IsSdtBlock", true.ToString());

            _contentControlTagPairService.AddContentControlTagPairToContainer(tagPair, paragraphUnit.Source);
        }

        private IPlaceholderTag CreatePlaceholder()
        {
            var placeholder = _contentControlPlaceholderService.CreateBasicContentControlPlaceholder();

            placeholder.TagProperties.SetMetaData("PlaceholderWithTranslatableContent", true.ToString());

            return placeholder;
        }
    }
}
