using System.Globalization;
using Aspose.Diagram;
using Garletor.FileTypeSupport.Filters.Visio.Constants;
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Visio.Messaging;
using Garletor.FileTypeSupport.Filters.Visio.Services.Parser;

namespace Garletor.FileTypeSupport.Filters.Visio.Consumers.Parser
{
    /// <summary>
    /// A tp marker (the row of tab stops the text that follows takes) is a placeholder at its place that names the
    /// row, so that the writer puts the marker back there.
    /// </summary>
    internal class TabPropertiesCollectionConsumer : Consumer<DiagramElementMessage<TabCollection>>
    {
        private readonly ParagraphUnitBuilderContext _paragraphUnitBuilderContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;

        public TabPropertiesCollectionConsumer(ParagraphUnitBuilderContext paragraphUnitBuilderContext, GarletorFrameworkService garletorFrameworkService)
        {
            _paragraphUnitBuilderContext = paragraphUnitBuilderContext;
            _garletorFrameworkService = garletorFrameworkService;
        }

        protected override void Consume(DiagramElementMessage<TabCollection> message)
        {
            var index = message.DiagramElement.IX.ToString(CultureInfo.InvariantCulture);
            var placeholder = _garletorFrameworkService.CreatePlaceholderTag("<tp IX=\"" + index + "\"/>", "tp");
            placeholder.Properties.SetMetaData(MetadataConstants.TabPropertiesIdMetadataKey, index);
            _paragraphUnitBuilderContext.AddToCurrentContainer(placeholder);
        }
    }
}
