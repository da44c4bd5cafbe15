/*
 * Builds one paragraph unit for each text line of a frame. Handle resets the shared containers and
 * installs a fresh base container, stores the line's paragraph formatting and its symbol font
 * family in ParaFormattingContext, and then publishes every line content to the dispatcher so
 * other routes can fill the containers. Afterwards it closes formatting containers and converts
 * them to tag pairs, outputs the collected content as a paragraph unit, and resets the paragraph
 * formatting context. The formatting must be stored before dispatch and still be set at output,
 * since SetParagraphFormattingAndTextDirection reads it.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.Messages;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.MifPara;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.Frames
{
    /// <summary>
    /// Handles the text line processing.
    /// <see cref="MifObjectModel.TextLine"/> objects are handled here.
    /// Here are processed all formattings from the payload.
    /// </summary>
    internal class ProcessTextLineRoute : FilterRoute<MifObjectModel.TextLine>
    {
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly FormattingParserService _formattingParserService;
        private readonly IBilingualContentHandler _bilingualContentHandler;
        private readonly IDispatcher _dispatcher;
        private readonly ParaFormattingContext _paraFormattingContext;
        private readonly ContextInfoManager _contextInfoManager;
        private readonly FilterProcessingContext _processingContext;

        public ProcessTextLineRoute(
            GarletorFrameworkService garletorFrameworkService,
            FilterProcessingContext mifParserContext,
            FormattingParserService formattingParserService,
            IBilingualContentHandler bilingualContentHandler,
            IDispatcher dispatcher,
            ParaFormattingContext paraFormattingContext,
            ContextInfoManager contextInfoManager)
        {
            _garletorFrameworkService = garletorFrameworkService;
            _processingContext = mifParserContext;
            _formattingParserService = formattingParserService;
            _bilingualContentHandler = bilingualContentHandler;
            _dispatcher = dispatcher;
            _paraFormattingContext = paraFormattingContext;
            _contextInfoManager = contextInfoManager;
        }

        protected override bool CanHandle(MifObjectModel.TextLine message)
        {
            return true;
        }

        protected override void Handle(MifObjectModel.TextLine message)
        {
            // Clears containers left over from earlier content before a new, empty base container
            // collects this line.
            _processingContext.ResetContainers();
            _processingContext.BaseContainer = _garletorFrameworkService.CreateContainer();

            MifObjectModel.Pgf paraFormatting = _formattingParserService.GetParaFormattingWithDirectionForTextline(message);
            _paraFormattingContext.CurrentParagraphFormatting = paraFormatting;
            // Null when the paragraph font is null; otherwise whatever GetFontFamilyIfSymbolFont
            // returns for that font.
            _paraFormattingContext.SymbolFontName = paraFormatting.PgfFont?.GetFontFamilyIfSymbolFont();

            foreach (ITextLineContent content in message.Contents)
            {
                _dispatcher.Publish(content);
            }

            // Formatting is closed and turned into tag pairs before output, so the base container
            // holds finished content when it is moved into the unit.
            _formattingParserService.CloseAllOpenFormattingContainers();
            _formattingParserService.ConvertAllFormattingContainersToTagPairs();

            OutputParagraphUnit(message);

            // Runs whether or not a unit was output, so the paragraph formatting context is reset
            // after every line.
            _paraFormattingContext.Reset();
        }

        /// <summary>
        /// Creates a paragraph unit from data collected in the payload.
        /// </summary>
        /// <param name="textLine">The paragraph data source <see cref="MifObjectModel.TextLine"/>.</param>
        private void OutputParagraphUnit(MifObjectModel.TextLine textLine)
        {
            // A line whose contents added nothing to the base container produces no paragraph
            // unit.
            if (!_processingContext.BaseContainer.Any())
            {
                return;
            }

            var paraUnit = CreateParagraphUnit();
            SetParagraphFormattingAndTextDirection(paraUnit);
            SetLocationMetadata(paraUnit, textLine);

            _bilingualContentHandler.ProcessParagraphUnit(paraUnit);
        }

        /// <summary>
        /// Creates a paragraph unit from data collected in the payload.
        /// </summary>
        /// <returns>The created paragraph unit.</returns>
        private IParagraphUnit CreateParagraphUnit()
        {
            // The text line context is pushed only while the unit is created and popped before
            // returning, so it does not stay for later messages.
            _contextInfoManager.PushContextAndStructureInfo(FilterConstants.CustomContextInfos.TextLine);

            var paraUnit = _garletorFrameworkService.CreateParagraphUnit(
                _processingContext.ContextInformations, _processingContext.CurrentStructureInfo);

            // Moves the collected content into the unit's source, then resets the containers for
            // the next line.
            _processingContext.BaseContainer.MoveAllItemsTo(paraUnit.Source);
            _processingContext.ResetContainers();

            _contextInfoManager.PopContextAndStructureInfo();

            return paraUnit;
        }

        /// <summary>
        /// Sets the metadata informations on the paragraph unit.
        /// </summary>
        /// <param name="paragraph">The created paragraph unit.</param>
        /// <param name="textLine">The paragraph data source <see cref="MifObjectModel.TextLine"/>.</param>
        private void SetLocationMetadata(IParagraphUnit paragraph, MifObjectModel.TextLine textLine)
        {
            paragraph.DefaultContext().SetMetaData(FilterConstants.StartsAtMetadataKey, textLine.StartLocation.ToString());
        }

        /// <summary>
        /// Sets the paragraph formatting and the text flow direction.
        /// </summary>
        /// <param name="paragraph">The created paragraph unit.</param>
        private void SetParagraphFormattingAndTextDirection(IParagraphUnit paragraph)
        {
            MifObjectModel.Pgf paraFormatting = _paraFormattingContext.CurrentParagraphFormatting;

            // The default formatting comes from the paragraph font of the formatting stored in
            // Handle.
            paragraph.DefaultContext().DefaultFormatting = _formattingParserService.CreateFormattingGroupFor(paraFormatting.PgfFont);

            // Without a paragraph direction the source's text direction is left unchanged.
            if (paraFormatting.PgfDir == null)
            {
                return;
            }

            // For example, a formatting whose IsLeftToRight returns false yields right-to-left
            // source text.
            paragraph.Source.TextDirection = paraFormatting.IsLeftToRight() ? Direction.LeftToRight : Direction.RightToLeft;
        }
    }
}
