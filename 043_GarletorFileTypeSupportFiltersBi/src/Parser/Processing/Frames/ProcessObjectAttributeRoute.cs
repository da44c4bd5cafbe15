/*
 * Emits the Alt or ActualText attribute of a frame object as a standalone paragraph unit.
 * CanHandle limits the route to those two tags; Handle unescapes the value, skips empty results,
 * builds an object-attribute custom context whose description depends on the tag, and pushes it
 * only while the paragraph unit is created. The unit then receives the text and the start location
 * metadata and is passed to the bilingual content handler.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Resources;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.Frames
{
    /// <summary>
    /// Handles the frame object attribute processing.
    /// Here are handled <see cref="MifObjectModel.Frame.ObjectAttribute"/> objects,
    /// if their tag is Alt or ActualText.
    /// </summary>
    internal class ProcessObjectAttributeRoute : FilterRoute<MifObjectModel.Frame.ObjectAttribute>
    {
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly IBilingualContentHandler _bilingualContentHandler;
        private readonly FilterProcessingContext _processingContext;

        /// <summary>
        /// Initializes a new instance of the ProcessObjectAttributeRoute class.
        /// </summary>
        /// <param name="garletorFrameworkService">The <see cref="GarletorFrameworkService"/> microservice.</param>
        /// <param name="bilingualContentHandler">The target <see cref="IBilingualContentHandler"/> handler.</param>
        /// <param name="mifParserContext">The <see cref="FilterProcessingContext"/> microservice.</param>
        public ProcessObjectAttributeRoute(GarletorFrameworkService garletorFrameworkService,
            IBilingualContentHandler bilingualContentHandler, FilterProcessingContext mifParserContext)
        {
            _garletorFrameworkService = garletorFrameworkService;
            _bilingualContentHandler = bilingualContentHandler;
            _processingContext = mifParserContext;
        }

        protected override bool CanHandle(MifObjectModel.Frame.ObjectAttribute message)
        {
            // The comparison is exact and case-sensitive, so a tag of alt or ALT is not handled by
            // this route.
            return message.Tag == "Alt" || message.Tag == "ActualText";
        }

        protected override void Handle(MifObjectModel.Frame.ObjectAttribute message)
        {
            var content = message.Value.ToString().UnescapeFromMif();

            // Checked after unescaping; null or empty content creates nothing, while
            // whitespace-only content still produces a unit.
            if (string.IsNullOrEmpty(content))
            {
                return;
            }

            var contextInfo = _garletorFrameworkService.CreateCustomContextInfo(FilterConstants.CustomContextInfos.ObjectAttribute);

            // Without a context info no paragraph unit is produced for this attribute.
            if (contextInfo == null)
            {
                return;
            }

            // Any tag other than Alt reaching here is ActualText, because CanHandle allows only
            // those two.
            contextInfo.Description = message.Tag == "Alt"
                ? CustomContextInformation.ObjectAttributeAltDescription : CustomContextInformation.ObjectAttributeActualTextDescription;

            // The context is pushed just for the creation of the unit and popped straight after,
            // so it does not stay on the processing context for later messages.
            _processingContext.PushContextInfo(contextInfo);

            var paragraphUnit = _garletorFrameworkService.CreateParagraphUnit(
                _processingContext.ContextInformations, _processingContext.CurrentStructureInfo);

            _processingContext.PopContextInfo();

            paragraphUnit.Source.Add(_garletorFrameworkService.CreateText(content));

            paragraphUnit.DefaultContext().SetMetaData(FilterConstants.StartsAtMetadataKey, message.StartsAt.ToString());
            _bilingualContentHandler.ProcessParagraphUnit(paragraphUnit);
        }
    }
}
