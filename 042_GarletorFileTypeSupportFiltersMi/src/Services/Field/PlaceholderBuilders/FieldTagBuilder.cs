/*
 * Builds a field's placeholder tag by running a fixed sequence of services. It records whether the
 * field content is hidden and moves comments out of the field. It then inserts extracted content,
 * creates the placeholder through the current creator and adds sub-paragraph units for a hyperlink
 * instruction. Finally it inserts the inner field into its parent and leaves the dummy tag pair
 * container.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field.Factory;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Hyperlink;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.Field;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field.PlaceholderBuilders
{
    internal class FieldTagBuilder
    {
        private readonly FieldInnerContentServiceFactory _fieldInnerContentServiceFactory;
        private readonly NestedFieldService _nestedFieldService;
        private readonly DummyContainerService _dummyContainerService;
        private readonly FieldCommentService _fieldCommentService;
        private readonly FieldCreatorFactory _fieldCreatorFactory;
        private readonly DocxParserContext _docxParserContext;

        public FieldTagBuilder(
            FieldInnerContentServiceFactory fieldInnerContentServiceFactory,
            NestedFieldService nestedFieldService,
            DummyContainerService dummyContainerService,
            FieldCommentService fieldCommentService,
            FieldCreatorFactory fieldCreatorFactory,
            DocxParserContext docxParserContext)
        {
            _fieldInnerContentServiceFactory = fieldInnerContentServiceFactory;
            _nestedFieldService = nestedFieldService;
            _dummyContainerService = dummyContainerService;
            _fieldCommentService = fieldCommentService;
            _fieldCreatorFactory = fieldCreatorFactory;
            _docxParserContext = docxParserContext;
        }

        public void BuildPlaceholderTag()
        {
            // The flag is taken before any of the following calls run and is only used at the
            // hyperlink step below.
            var allContentInsideHidden = IsAllFieldContentHidden();

            _fieldCommentService.TakeOutsideCommentsFromField();

            _fieldInnerContentServiceFactory.Current.InsertExtractedContent();
            _fieldCreatorFactory.Current.CreateFieldPlaceholder();
            _fieldInnerContentServiceFactory.Current.CreateSubParagraphUnitstForHyperlinkInstruction(allContentInsideHidden);
            _nestedFieldService.InsertInnerFieldInParent();
            _dummyContainerService.ExitDummyTagPairContainerAndMoveAllContentsToParent();
        }

        /// <summary>
        /// Walks the sub-paragraph units and stops at the first one whose source is not fully
        /// hidden. For example, with units that are hidden, visible and hidden, the loop breaks at
        /// the second unit and the method returns false.
        /// </summary>
        private bool IsAllFieldContentHidden()
        {
            var hidden = false;

            foreach (var parUnit in _docxParserContext.SubparagraphUnits)
            {
                hidden = parUnit.Source.IsAllContentInsideHidden();

                if (!hidden)
                {
                    break;
                }
            }

            // With no sub-paragraph units, hidden stays false and the method returns false without
            // checking the current container.
            return hidden && _docxParserContext.CurrentContainer.IsAllContentInsideHidden();
        }
    }
}
