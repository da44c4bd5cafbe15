namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Field
{
    using System.Collections.Generic;
    using System.Linq;
    using Context;
    using Context.Field;
    using Core.Context;
    using Core.Infrastructure.MarkupReader;
    using Extensions;
    using Routes.DispatchConfiguration.Field;
    using Services;
    using Services.Field;

    /// <summary>
    /// Starts a complex field at its begin mark: content read for an enclosing field is saved, a
    /// new field context is opened with the run the begin mark is in, and its content is read into
    /// a dummy tag pair.
    /// </summary>
    internal class ComplexFieldBeginConsumer
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly ComplexFieldParserContext _complexFieldParserContext;
        private readonly RelationshipParserContext _relationshipParserContext;
        private readonly FieldInnerContentServiceFactory _fieldInnerContentServiceFactory;
        private readonly NestingContextsService _nestingContextsService;
        private readonly DummyContainerService _dummyContainerService;

        public ComplexFieldBeginConsumer(DocxParserContext docxParserContext,
            ComplexFieldParserContext complexFieldParserContext,
            ReferenceContentContext referenceContentContext,
            RelationshipParserContext relationshipParserContext,
            FieldInnerContentServiceFactory fieldInnerContentServiceFactory,
            NestingContextsService nestingContextsService,
            DummyContainerService dummyContainerService)
        {
            _docxParserContext = docxParserContext;
            _complexFieldParserContext = complexFieldParserContext;
            _relationshipParserContext = relationshipParserContext;
            _fieldInnerContentServiceFactory = fieldInnerContentServiceFactory;
            _nestingContextsService = nestingContextsService;
            _dummyContainerService = dummyContainerService;
        }

        public void Consume(Entity entity)
        {
            if (!entity.IsComplexFieldStart())
            {
                return;
            }

            var isNested = _complexFieldParserContext.FieldContextProperties.IsInsideField &&
                           _complexFieldParserContext.FieldContextProperties.NumberOfInnerFields > 0;
            var beginRun = isNested ? BeginRunInEnclosingField() : BeginRunInParagraph();

            if (isNested)
            {
                // Content read for the enclosing field before this one goes before this field.
                _dummyContainerService.ExitContainersUntilDummyTagPair();
                _fieldInnerContentServiceFactory.Current.InsertExtractedContentBefore(e => e.IsComplexFieldStart());
                _complexFieldParserContext.RemoveNextFieldBeginRun();
            }
            else
            {
                // The begin run holds no text: its formatting tag pair is left, so the field's
                // content is not put in it.
                _docxParserContext.ExitContentFormatting(false);
            }

            _complexFieldParserContext.InitializeCurrentFieldContext();
            _nestingContextsService.PushFieldState();
            _dummyContainerService.SetDummyTagPairAsCurrentContainer();

            _complexFieldParserContext.CurrentFieldFileName = _relationshipParserContext.CurrentParsedRelationshipFileName;
            var field = _complexFieldParserContext.CurrentField;
            foreach (var runEntity in beginRun)
            {
                field.Add(runEntity);
            }
        }

        /// <summary>
        /// The entities of the run the begin mark is in, read in the paragraph.
        /// </summary>
        private List<Entity> BeginRunInParagraph()
        {
            var entities = _docxParserContext.Entities;
            var runStart = entities.LastOrDefault(e => e.IsStartOfRunTag());
            return runStart == null ? new List<Entity> { entities.Last() } : entities.SkipBeforeElement(runStart);
        }

        /// <summary>
        /// The entities of the run the begin mark is in, which were read into the enclosing field.
        /// </summary>
        private List<Entity> BeginRunInEnclosingField()
        {
            var enclosingField = _complexFieldParserContext.CurrentField;
            var content = enclosingField.IsTypeSectionOver ? enclosingField.Value : enclosingField.Type;
            var runStart = content.LastOrDefault(e => e.IsStartOfRunTag());
            return runStart == null ? new List<Entity>() : content.SkipBeforeElement(runStart);
        }
    }
}
