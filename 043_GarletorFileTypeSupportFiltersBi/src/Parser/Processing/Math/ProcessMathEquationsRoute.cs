using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.Messages;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System.Globalization;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.Math
{
    /// <summary>
    /// Handles the math equations processing.
    /// <see cref="MathContainer"/> objects are handled here.
    /// </summary>
    internal class ProcessMathEquationsRoute : FilterRoute<MathContainer>
    {
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly FilterProcessingContext _filterProcessingContext;
        private readonly IBilingualContentHandler _paragraphOutputHandler;
        private readonly MathEquationContentParserService _mathEquationContentParserService;

        /// <summary>
        /// Initializes a new instance of the ProcessMathEquationsRoute class.
        /// </summary>
        /// <param name="garletorFrameworkService">The <see cref="GarletorFrameworkService"/> microservice.</param>
        /// <param name="filterProcessingContext">The <see cref="FilterProcessingContext"/> microservice.</param>
        /// <param name="paragraphOutputHandler">The target <see cref="IBilingualContentHandler"/> handler.</param>
        /// <param name="mathEquationContentParserService">The equation content parser</param>
        public ProcessMathEquationsRoute(GarletorFrameworkService garletorFrameworkService,
            FilterProcessingContext filterProcessingContext,
            IBilingualContentHandler paragraphOutputHandler,
            MathEquationContentParserService mathEquationContentParserService)
        {
            _garletorFrameworkService = garletorFrameworkService;
            _filterProcessingContext = filterProcessingContext;
            _paragraphOutputHandler = paragraphOutputHandler;
            _mathEquationContentParserService = mathEquationContentParserService;
        }

        protected override bool CanHandle(MathContainer message)
        {
            return true;
        }

        protected override void Handle(MathContainer message)
        {
            // The equation travels twice: once whole as a protected placeholder unit, then its
            // translatable inner strings as separate text units.
            IPlaceholderTag equationPlaceholder = CreatePlaceholder(message);

            OutputParagraphUnit(equationPlaceholder, message.MathFullForm.Location);

            CreateEquationStringParagraphs(message.MathFullForm.Content, message.MathFullForm);
        }

        /// <summary>
        /// Creates a new placeholder with the equation value.
        /// </summary>
        /// <param name="message">The <see cref="MathContainer"/> containing the equation.</param>
        /// <returns>The created placeholder.</returns>
        private IPlaceholderTag CreatePlaceholder(MathContainer message)
        {
            // The full equation text is embedded raw in the value attribute, then the whole tag is
            // unescaped from MIF, so MIF escapes in the equation do not reach the placeholder.
            var attributes = string.Format(CultureInfo.InvariantCulture, "<equation value=\"{0}\"/>", message.MathFullForm.Content);

            var placeholder = _garletorFrameworkService.CreatePlaceholder(attributes.UnescapeFromMif());
            placeholder.Properties.DisplayText = "math";
            // MayExclude lets segmentation leave the lone placeholder outside a segment, since the
            // unit holds no text.
            placeholder.Properties.SegmentationHint = SegmentationHint.MayExclude;

            return placeholder;
        }

        /// <summary>
        /// Outputs a paragraph unit containing the supplied placeholder.
        /// </summary>
        /// <param name="equationPlaceholder">The placeholder to include in the paragraph unit.</param>
        /// <param name="location">The location in the mif file for the StartsAt meta data.</param>
        private void OutputParagraphUnit(IPlaceholderTag equationPlaceholder, EntityLocation location)
        {
            // A paragraph unit needs at least one context; a fallback paragraph context is pushed
            // only when the stack is empty.
            var contextCreatedHere = !_filterProcessingContext.ContextInformations.Any();
            CreateContext();

            var paragraphUnit = _garletorFrameworkService.CreateParagraphUnit(_filterProcessingContext.ContextInformations, null);
            paragraphUnit.DefaultContext().SetMetaData(FilterConstants.StartsAtMetadataKey, location.ToString());

            paragraphUnit.Source.Add(equationPlaceholder);

            _paragraphOutputHandler.ProcessParagraphUnit(paragraphUnit);

            // This pops only the fallback context pushed by CreateContext above.
            if (contextCreatedHere)
            {
                PopContextInfo();
            }
        }

        /// <summary>
        /// Creates a context info if the context is empty.
        /// </summary>
        private void CreateContext()
        {
            // A non-empty stack is reused as is, so the equation unit inherits the surrounding
            // contexts.
            if (_filterProcessingContext.ContextInformations.Any())
            {
                return;
            }

            var contextInfo = _garletorFrameworkService.CreateContextInfo("garletor:paragraph");
            _filterProcessingContext.PushContextInfo(contextInfo);
        }

        /// <summary>
        /// Pops the context info if it was added when a step before.
        /// </summary>
        private void PopContextInfo()
        {
            var lastContext = _filterProcessingContext.ContextInformations.LastOrDefault();
            if (lastContext != null && lastContext.ContextType.Equals("garletor:paragraph"))
            {
                _filterProcessingContext.PopContextInfo();
            }
        }

        /// <summary>
        /// Extract translatable content from the mathFullForm and create a paragraph unit for each content.
        /// </summary>
        /// <param name="placeholderContent">The
        /// placeholder content to extract the translatable content from.
        /// </param>
        /// <param name="mathFullForm">The source mathFullForn</param>
        private void CreateEquationStringParagraphs(string placeholderContent, MathFullForm mathFullForm)
        {
            var mathEquationContents = _mathEquationContentParserService.ExtractTranslatableContent(placeholderContent);

            // With no translatable strings, no context is pushed, so there is nothing to pop.
            if (!mathEquationContents.Any())
            {
                return;
            }

            // The whole equation is pushed once as the context description so every inner string
            // unit shows the full equation it came from; the pop after the loop must match this
            // push.
            PushContext(mathFullForm.Content);

            foreach (var mathEquationContent in mathEquationContents)
            {
                CreateParagraph(mathEquationContent, mathFullForm.Location);
            }

            // Remove the context
            _filterProcessingContext.PopContextInfo();
        }

        /// <summary>
        /// Creates a paragraph unit and includes a text node into it
        /// with the supplied information.
        /// </summary>
        /// <param name="content">The equation content paragraph to process as <see cref="IParagraphUnit"/>.</param>
        /// <param name="location">The <see cref="EntityLocation"/> were this content was discovered inside the MIF file.</param>
        private void CreateParagraph(string content, EntityLocation location)
        {
            IParagraphUnit paragraph = _garletorFrameworkService.CreateParagraphUnit(_filterProcessingContext.ContextInformations, null);

            // This key differs from the StartsAt used elsewhere; all strings from one equation
            // share the equation's location.
            paragraph.DefaultContext().SetMetaData(FilterConstants.MathEquationsConstants.MathFullFormLocationMetadataKey, location.ToString());

            var text = content.UnescapeFromMif();
            paragraph.Source.Add(_garletorFrameworkService.CreateText(text));
            _paragraphOutputHandler.ProcessParagraphUnit(paragraph);
        }

        /// <summary>
        /// Add a custom context info on the current context with
        /// the MathFullForm content as Description.
        /// </summary>
        /// <param name="fullEquationContent">The content for context info description</param>
        private void PushContext(string fullEquationContent)
        {
            var contextInfo = _garletorFrameworkService.CreateContextInfo("x-tm-tag");

            contextInfo.Description = fullEquationContent.UnescapeFromMif();
            _filterProcessingContext.PushContextInfo(contextInfo);
        }
    }
}
