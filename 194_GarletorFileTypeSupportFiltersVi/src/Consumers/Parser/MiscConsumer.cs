/*
 * Takes the comment value from a diagram element's Misc section and, when it is non-empty, outputs
 * it as a screen-tip paragraph unit. The unit gets screen-tip context data from the custom context
 * factory and a metadata flag marking it as a shape screen tip. It is then passed with the text to
 * the output service.
 */
using Aspose.Diagram;
using Garletor.FileTypeSupport.Filters.Visio.Constants;
using Garletor.FileTypeSupport.Filters.Visio.Extensions;
using Garletor.FileTypeSupport.Filters.Visio.Messaging;
using Garletor.FileTypeSupport.Filters.Visio.Services.Parser; 

namespace Garletor.FileTypeSupport.Filters.Visio.Consumers.Parser
{
    internal class MiscConsumer : Consumer<DiagramElementMessage<Misc>>
    {
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly ParagraphUnitOutputService _paragraphUnitOutputService;
        private readonly CustomContextDataFactory _customContextDataFactory;

        public MiscConsumer(GarletorFrameworkService garletorFrameworkService, ParagraphUnitOutputService paragraphUnitOutputService, CustomContextDataFactory customContextDataFactory)
        {
            _garletorFrameworkService = garletorFrameworkService;
            _paragraphUnitOutputService = paragraphUnitOutputService;
            _customContextDataFactory = customContextDataFactory;
        }

        protected override void Consume(DiagramElementMessage<Misc> message)
        {
            // The Misc comment value is the screen-tip text.
            var tooltip = message.DiagramElement.Comment.Value;
            // A null or empty comment produces no unit.
            if (string.IsNullOrEmpty(tooltip))
            {
                return;
            }          
            OutputScreenTipParagraphUnit(tooltip);
        }

        private void OutputScreenTipParagraphUnit(string screenTip)
        {
            var customContextTypeData = _customContextDataFactory.CreateScreenTipContextData();
            var paragraphUnit = _garletorFrameworkService.CreateParagraphUnit(customContextTypeData);
            // The flag is stored as the string bool.TrueString rather than a bool, because
            // metadata values here are strings.
            paragraphUnit.SetDefaultContextMetadata(MetadataConstants.ShapeScreenTipMetadataKey, bool.TrueString);
            _paragraphUnitOutputService.OutputParagraphUnit(paragraphUnit, screenTip);
        }
    }
}
