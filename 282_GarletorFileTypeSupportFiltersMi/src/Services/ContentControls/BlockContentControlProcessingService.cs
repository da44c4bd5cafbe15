
/*
 * Finishes a block-level content control using the state in the shared parser context. If the
 * current tag specification says the control is handled as a placeholder with translatable text,
 * it builds a new paragraph unit holding a single content control placeholder and inserts it ahead
 * of the first main unit. Otherwise it wraps the source of the control's single main paragraph in
 * a content control tag pair marked IsSdtBlock. Controls with zero or several main units, or whose
 * selected unit is missing or structure, are left unchanged.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.ContentControls;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.ContentControls
{
    internal class BlockContentControlProcessingService : IContentControlProcessingService
    {
        private readonly ContentControlParserContext _contentControlParserContext;
        private readonly ContentControlTagPairService _contentControlTagPairService;
        private readonly SubParagraphUnitService _subParagraphUnitService;
        private readonly ContextInformationService _contextInformationService;
        private readonly ContentControlPlaceholderService _contentControlPlaceholderService;

        public BlockContentControlProcessingService(ContentControlParserContext contentControlParserContext, ContentControlTagPairService contentControlTagPairService, SubParagraphUnitService subParagraphUnitService, ContextInformationService contextInformationService, ContentControlPlaceholderService contentControlPlaceholderService)
        {
            _contentControlParserContext = contentControlParserContext;
            _contentControlTagPairService = contentControlTagPairService;
            _subParagraphUnitService = subParagraphUnitService;
            _contextInformationService = contextInformationService;
            _contentControlPlaceholderService = contentControlPlaceholderService;
        }

        public virtual void Process()
        {
            DrarovexContentControlTagSpecification drarovexTagSpecification = _contentControlParserContext.GetDrarovexTagSpecification();
            // The branch is decided by the specification built from the context's current type,
            // locked flag and placeholder flag.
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
            // The new unit is built from placeholder context data and holds nothing but the
            // placeholder added below.
            var paragraphUnit = _subParagraphUnitService.CreateCustomParagraphUnit(_contextInformationService.CreateTransPlaceholderContentControlContextData());
            var placeholder = CreatePlaceholder();

            paragraphUnit.Source.Add(placeholder);

            // This marker sets the inserted unit apart from main units, which are recognised by
            // other metadata keys.
            paragraphUnit.SetDefaultContextMetadata("ParagraphForPlaceholderWithTranslatableContent", true.ToString());

            // At least one main unit must exist for the insertion to succeed; the new unit is
            // placed directly before it so that it precedes the control's main content.
            _contentControlParserContext.InsertBeforeFirstMainContentControlParagraphUnit(paragraphUnit);
        }

        private void CreateTagPairForSingleParagraphContentControl()
        {
            // Only a control with exactly one main paragraph unit gets a tag pair; for example, a
            // control with three main units returns here unchanged.
            if (!_contentControlParserContext.NumberOfContentControlMainParagraphUnitsEqual(1))
            {
                return;
            }

            var paragraphUnit = _contentControlParserContext.FirstContentControlNonStructureParagraphUnit();

            // Nothing is wrapped when no unit is found or the unit is marked as structure.
            if (paragraphUnit == null || paragraphUnit.IsStructure)
            {
                return;
            }

            var tagPair = _contentControlTagPairService.CreateContentControlTagPair();

            // The metadata value is "True", the result of bool.ToString().
            tagPair.TagProperties.SetMetaData("IsSdtBlock", true.ToString());

            _contentControlTagPairService.AddContentControlTagPairToContainer(tagPair, paragraphUnit.Source);
        }

        private IPlaceholderTag CreatePlaceholder()
        {
            // The placeholder is created with the name "contentcontrol" and then flagged
            // PlaceholderWithTranslatableContent with the value "True".
            var placeholder = _contentControlPlaceholderService.CreateBasicContentControlPlaceholder("contentcontrol");

            placeholder.TagProperties.SetMetaData("PlaceholderWithTranslatableContent", true.ToString());

            return placeholder;
        }
    }
}
