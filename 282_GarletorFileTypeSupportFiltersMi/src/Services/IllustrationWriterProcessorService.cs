/*
 * Writes the paragraph unit that an illustration entity points to by its "id" attribute and
 * returns the markup produced for it as a string. Events for that unit are published between a
 * push and a pop of the writer context state, and the text is read back from the temporary stream
 * writer, which is then reset so the next call starts empty. The content control variant also
 * makes the unit the current paragraph unit and publishes an extra entity before writing,
 * switching back afterwards.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Writer;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services
{
    internal class IllustrationWriterProcessorService
    {
        private readonly DocxWriterProcessingContext _docxWriterContext;
        private readonly IllustrationWriterContext _illustrationWriterContext;
        private readonly ParagraphUnitEventsPublisherService _paragraphUnitEventsPublisherService;
        private readonly TemporaryStreamWriter _temporaryStreamWriter;
        private readonly IDispatcher _dispatcher;

        public IllustrationWriterProcessorService(DocxWriterProcessingContext docxWriterContext, IllustrationWriterContext illustrationWriterContext, ParagraphUnitEventsPublisherService paragraphUnitEventsPublisherService, TemporaryStreamWriter temporaryStreamWriter, IDispatcher dispatcher)
        {
            _docxWriterContext = docxWriterContext;
            _illustrationWriterContext = illustrationWriterContext;
            _paragraphUnitEventsPublisherService = paragraphUnitEventsPublisherService;
            _temporaryStreamWriter = temporaryStreamWriter;
            _dispatcher = dispatcher;
        }

        /// <summary>
        /// When no unit is stored under the entity's id, an empty string is returned and nothing is
        /// written or reset.
        /// </summary>
        public virtual string GetIllustrationContentParagraph(Entity entity)
        {
            IParagraphUnit illustrationParagraphUnit = GetIllustrationParagraph(entity);
            if (illustrationParagraphUnit == null)
            {
                return string.Empty;
            }

            string illustrationContentParagraph = WriteIllustrationContentParagraph(illustrationParagraphUnit);
            _temporaryStreamWriter.ResetTemporaryStreamWriter();
            
            return illustrationContentParagraph;
        }

        public virtual string GetContentControlParagraphContent(Entity entity, Entity publishingEntity)
        {
            IParagraphUnit illustrationParagraphUnit = GetIllustrationParagraph(entity);
            if (illustrationParagraphUnit == null)
            {
                return string.Empty;
            }

            _docxWriterContext.SwitchCurrentParagraphUnitWith(illustrationParagraphUnit);

            // The publishing entity is dispatched after the switch, so it is handled while the
            // illustration unit is the current paragraph unit.
            publishingEntity.Position = -1;
            _dispatcher.Publish(publishingEntity);

            string illustrationContentParagraph = WriteIllustrationContentParagraph(illustrationParagraphUnit);
            _temporaryStreamWriter.ResetTemporaryStreamWriter();
            _docxWriterContext.SwitchBackCurrentParagraphUnit();

            return illustrationContentParagraph;
        }

        private IParagraphUnit GetIllustrationParagraph(Entity entity)
        {
            string illustrationUnitId = entity.GetAttributeValue("id");
            IParagraphUnit illustrationParagraphUnit = _illustrationWriterContext.GetParagraphUnitById(illustrationUnitId);
            return illustrationParagraphUnit;
        }

        private string WriteIllustrationContentParagraph(IParagraphUnit illustrationParagraphUnit)
        {
            // Pushing and popping state around the publish restores the writer context after the
            // nested unit; the stream reset is left to the callers.
            _docxWriterContext.PushState();
            _paragraphUnitEventsPublisherService.PublishEventsFromActiveParagraphIncludingProperties(illustrationParagraphUnit);
            _docxWriterContext.PopState();

            string illustrationContentString = _temporaryStreamWriter.GetWrittenContent();
            return illustrationContentString;
        }
    }
}
