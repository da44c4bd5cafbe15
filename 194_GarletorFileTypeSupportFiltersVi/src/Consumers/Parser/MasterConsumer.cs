/*
 * Handles one master of the drawing. It clears the current shape and opens a master-name context.
 * If the master has a name, it outputs that name as a paragraph unit tagged with the master's ID.
 * It then publishes the master's shapes so they are read inside that context, and ends with a
 * traversed message for the master.
 */
using System.Globalization;
using Aspose.Diagram;
using Garletor.FileTypeSupport.Filters.Visio.Constants;
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Visio.Extensions;
using Garletor.FileTypeSupport.Filters.Visio.Messaging;
using Garletor.FileTypeSupport.Filters.Visio.Messaging.MessageBus;
using Garletor.FileTypeSupport.Filters.Visio.Resources;
using Garletor.FileTypeSupport.Filters.Visio.Services.Parser;

namespace Garletor.FileTypeSupport.Filters.Visio.Consumers.Parser
{
    /// <summary>
    /// Reads one master as <see cref="PageConsumer"/> reads a page: its name (where it has one) becomes a paragraph
    /// unit within a master-name context, its shapes are published, and the traversed message leaves the context.
    /// </summary>
    internal class MasterConsumer : Consumer<DiagramElementMessage<Master>>
    {
        private readonly VisioParserContext _parserContext;
        private readonly ContextInfoContext _contextInfoContext;
        private readonly ContextInfoService _contextInfoService;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly ParagraphUnitOutputService _paragraphUnitOutputService;
        private readonly IMessageBus _messageBus;

        public MasterConsumer(VisioParserContext parserContext, ContextInfoContext contextInfoContext, ContextInfoService contextInfoService,
            GarletorFrameworkService garletorFrameworkService, ParagraphUnitOutputService paragraphUnitOutputService, IMessageBus messageBus)
        {
            _parserContext = parserContext;
            _contextInfoContext = contextInfoContext;
            _contextInfoService = contextInfoService;
            _garletorFrameworkService = garletorFrameworkService;
            _paragraphUnitOutputService = paragraphUnitOutputService;
            _messageBus = messageBus;
        }

        protected override void Consume(DiagramElementMessage<Master> message)
        {
            var master = message.DiagramElement;
            // Clears any shape left from earlier content, so nothing read for the master is
            // resolved against that shape.
            _parserContext.CurrentShape = null;
            // The context is entered even for an unnamed master, so its shapes still sit inside
            // it; in that case the name passed in is null or empty.
            _contextInfoService.EnterCustomContextAndSetStructureInfo(
                ContextInformationResources.MasterNameContextInformationCode,
                ContextInformationResources.MasterNameContextInformationName,
                ContextInformationResources.MasterNameContextInformationDescription,
                master.Name);

            // A master with no name has nothing to translate and yields no unit.
            if (!string.IsNullOrEmpty(master.Name))
            {
                // The unit is made in the current context, which is the master-name context just
                // entered, and takes that context's structure information.
                var paragraphUnit = _garletorFrameworkService.CreateParagraphUnit(_contextInfoContext.CurrentContext());
                _contextInfoContext.SetStructureInformationFor(paragraphUnit);
                paragraphUnit.Source.Add(_garletorFrameworkService.CreateText(master.Name));
                // The master's ID, in invariant digits, ties this unit to its master.
                paragraphUnit.SetDefaultContextMetadata(MetadataConstants.MasterIdForNameMetadataKey, master.ID.ToString(CultureInfo.InvariantCulture));
                _paragraphUnitOutputService.ProcessParagraphUnit(paragraphUnit);
            }

            // An empty shape collection is not published.
            if (master.Shapes.Count > 0)
            {
                _messageBus.Publish(new DiagramElementMessage<ShapeCollection>(master.Shapes));
            }

            // Published after the name unit and the shapes' message.
            _messageBus.Publish(new DiagramElementTraversedMessage<Master>(master));
        }
    }
}
