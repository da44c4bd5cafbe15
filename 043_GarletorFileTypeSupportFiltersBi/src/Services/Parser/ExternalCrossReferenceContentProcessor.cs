/*
 * Turns one external cross-reference message into its own paragraph unit. It sets the message's
 * paragraph format as current and installs a fresh base container. It then publishes each line
 * content through the dispatcher, so the subscribed handlers fill that container and the open
 * formatting containers. Next the formatting containers are closed and turned into tag pairs. If
 * anything was collected, a paragraph unit is built from the current contexts, stamped with the
 * placeholder id, given default formatting and direction, and handed to the output handler. The
 * containers are reset afterwards in every case.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.MifPara;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.Messages;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser
{
    internal class ExternalCrossReferenceContentProcessor
    {
        private readonly IDispatcher _dispatcher;
        private readonly FilterProcessingContext _filterProcessingContext;
        private readonly FormattingParserService _formattingParserService;
        private readonly IBilingualContentHandler _paragraphOutputHandler;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly ParaFormattingContext _paraFormattingContext;

        public ExternalCrossReferenceContentProcessor(IDispatcher dispatcher,
            FilterProcessingContext filterProcessingContext,
            FormattingParserService formattingParserService,
            IBilingualContentHandler paragraphOutputHandler,
            GarletorFrameworkService garletorFrameworkService,
            ParaFormattingContext paraFormattingContext)
        {
            _dispatcher = dispatcher;
            _filterProcessingContext = filterProcessingContext;
            _formattingParserService = formattingParserService;
            _paragraphOutputHandler = paragraphOutputHandler;
            _garletorFrameworkService = garletorFrameworkService;
            _paraFormattingContext = paraFormattingContext;
        }

        /// <summary>
        /// Dispatch must come first: the output step only packages what the published line contents
        /// have put into the base container.
        /// </summary>
        public void OutputParagraphWithCrossReferenceContent(ExternalCrossReferenceContent externalCrossRef)
        {
            DispatchContent(externalCrossRef);
            OutputParagraphUnit(externalCrossRef);
        }

        private void OutputParagraphUnit(ExternalCrossReferenceContent message)
        {
            // Closing comes before conversion because closing moves still-open formatting
            // containers into the base container. Conversion only walks the base container, so in
            // the other order that content would stay unconverted.
            _formattingParserService.CloseAllOpenFormattingContainers();
            _formattingParserService.ConvertAllFormattingContainersToTagPairs();

            // When the lines produced no items, no paragraph unit is emitted.
            if (_filterProcessingContext.BaseContainer.Any())
            {
                IParagraphUnit paragraphUnit = CreateParagraphUnit(message);
                _paragraphOutputHandler.ProcessParagraphUnit(paragraphUnit);
            }
            // Runs whether or not a unit was emitted, so the next paragraph starts with no
            // leftover content.
            _filterProcessingContext.ResetContainers();
        }

        private void DispatchContent(ExternalCrossReferenceContent message)
        {
            _paraFormattingContext.CurrentParagraphFormatting = message.Pgf;
            // Replaces any earlier base container, so everything published below lands in this new
            // one.
            _filterProcessingContext.BaseContainer = _garletorFrameworkService.CreateContainer();

            foreach (IParaLineContent paraLine in message.Contents)
                _dispatcher.Publish(paraLine);
        }

        private IParagraphUnit CreateParagraphUnit(ExternalCrossReferenceContent content)
        {
            IParagraphUnit paragraph = _garletorFrameworkService.CreateParagraphUnit(
                _filterProcessingContext.ContextInformations, _filterProcessingContext.CurrentStructureInfo);

            // The placeholder id in the metadata lets the unit be matched with the placeholder
            // that refers to this cross-reference.
            paragraph.DefaultContext().SetMetaData(FilterConstants.CrossRefPlaceholderIdMetaKey, content.PlaceholderId);
            SetParagraphFormatting(paragraph, content.Pgf);

            // Moves every collected item into the paragraph's source, leaving the base container
            // empty.
            _filterProcessingContext.BaseContainer.MoveAllItemsTo(paragraph.Source);

            return paragraph;
        }

        private void SetParagraphFormatting(IParagraphUnit paragraph, Pgf paragraphFormatting)
        {
            paragraph.DefaultContext().DefaultFormatting = _formattingParserService.CreateFormattingGroupFor(paragraphFormatting.PgfFont);

            // With no paragraph direction, the source keeps its default text direction.
            if (paragraphFormatting.PgfDir is null)
                return;

            paragraph.Source.TextDirection = paragraphFormatting.IsLeftToRight() ? Direction.LeftToRight : Direction.RightToLeft;
        }
    }
}
