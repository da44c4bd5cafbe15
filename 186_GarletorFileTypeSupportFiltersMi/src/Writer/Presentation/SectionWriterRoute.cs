/*
 * Rewrites a section start tag in presentation.xml so that its name attribute holds the translated
 * section name. CanHandle looks up the paragraph unit whose section-id metadata matches the
 * element's id and keeps it in a field that Handle then uses, so the two must be called in that
 * order for the same entity. Handle extracts the converted text, writes a modified clone of the
 * tag through the context's markup writer, and marks the entity handled. A blank name is reported
 * as an error and aborts writing with an exception.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Exceptions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using PowerPointStringResources = Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Resources.PowerPointStringResources;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Presentation
{
    internal class SectionWriterRoute : IRoute<Entity>
    {
        private readonly DispatchContext _dispatchContext;
        private readonly PresentationWriterContext _presentationWriterContext;
        private readonly Func<MessageReporterService> _messageReporterFactory;
        private readonly ParagraphUnitTextExtractor _paragraphUnitTextExtractor;
        /// <summary>
        /// Set as a side effect of CanHandle and read by Handle. It holds the match from the most
        /// recent lookup, or null.
        /// </summary>
        private IParagraphUnit _currentSectionParagraphUnit;

        public SectionWriterRoute(DispatchContext dispatchContext, PresentationWriterContext presentationWriterContext,
            Func<MessageReporterService> messageReporterFactory, ParagraphUnitTextExtractor paragraphUnitTextExtractor)
        {
            _dispatchContext = dispatchContext;
            _presentationWriterContext = presentationWriterContext;
            _messageReporterFactory = messageReporterFactory;
            _paragraphUnitTextExtractor = paragraphUnitTextExtractor;
        }

        public bool CanHandle(Entity entity)
        {
            // End tags and other elements return early, so they leave the cached unit unchanged.
            if (!entity.IsStartTag() || !entity.LocalNameIs("section"))
            {
                return false;
            }

            if (!ParagraphUnitHasCorrespondingSectionId(entity))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            ReplaceWithParagraphUnitContent(entity);
        }

        private bool ParagraphUnitHasCorrespondingSectionId(Entity entity)
        {
            // A missing id yields an empty string, which matches only a unit whose section-id
            // metadata is also empty.
            string sectionId = entity.GetAttributeValueOrEmptyByLocalName("id");
            _currentSectionParagraphUnit = _presentationWriterContext.GetParagraphUnit(sectionId);
            return _currentSectionParagraphUnit != null;
        }

        private void ReplaceWithParagraphUnitContent(Entity entity)
        {
            // The name is taken from the unit's active paragraph and converted back into a form
            // usable inside an attribute value.
            string sectionName =
                _paragraphUnitTextExtractor.ExtractBackwardConvertedTextInAttributeFromActiveParagraph(_currentSectionParagraphUnit);

            // Null or empty text is reported as an error. The base ReportBlankSectionErrorMessage
            // throws, so the return below is reached only if an override does not throw.
            if (string.IsNullOrEmpty(sectionName))
            {
                ReportBlankSectionErrorMessage();
                return;
            }

            // The clone is modified so that the entity itself keeps its original attributes; only
            // the clone's string form is written.
            Entity entityClone = entity.Clone();
            entityClone.SetAttribute("name", sectionName);

            _presentationWriterContext.MarkupWriter.Write(entityClone.ToString());

            // Marking the entity handled records in the dispatch context that this route has
            // already written it.
            _dispatchContext.SetEntityHandled();
        }

        /// <summary>
        /// Virtual, so a subclass can change the behaviour. The base version reports an error-level
        /// message through a reporter obtained from the factory on each call, then throws
        /// FileTypeSupportException with the same text.
        /// </summary>
        protected virtual void ReportBlankSectionErrorMessage()
        {
            _messageReporterFactory().ReportMessage(
                "PresentationML v. 1",
                ErrorLevel.Error,
                PowerPointStringResources.SectionNameErrorBlank,
                null,
                null);

            throw new FileTypeSupportException(PowerPointStringResources.SectionNameErrorBlank);
        }
    }
}
