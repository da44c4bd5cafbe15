/*
 * Turns Tp text-format markers into TabCollection messages. It resolves the marker's id through a
 * fixed chain of sources and publishes the first non-null result. The chain is the current shape's
 * own tabs, then tabs inherited through its text style, then the master shape's tabs, then the
 * master's text style. Each step only searches when every earlier step gave null, and the two
 * master steps are skipped when the shape has no master. If all four steps give null, nothing is
 * published.
 */
using Aspose.Diagram;
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Visio.Extensions;
using Garletor.FileTypeSupport.Filters.Visio.Messaging;
using Garletor.FileTypeSupport.Filters.Visio.Messaging.MessageBus;
using Garletor.FileTypeSupport.Filters.Visio.Services.Parser;
using FormatTxt = Aspose.Diagram.FormatTxt;


namespace Garletor.FileTypeSupport.Filters.Visio.Consumers.Parser.FormatTxtPublishers
{
    internal class TabsPropertiesPublisherConsumer: Consumer<DiagramElementMessage<FormatTxt>>
    {
        private readonly VisioParserContext _parserContext;
        private readonly TextStyleInheritedFormattingService _textStyleInheritedFormattingService;
        private readonly IMessageBus _messageBus;

        public TabsPropertiesPublisherConsumer(VisioParserContext parserContext, TextStyleInheritedFormattingService textStyleInheritedFormattingService, IMessageBus messageBus)
        {
            _parserContext = parserContext;
            _textStyleInheritedFormattingService = textStyleInheritedFormattingService;
            _messageBus = messageBus;
        }

        protected override bool CanConsume(DiagramElementMessage<FormatTxt> message)
        {
            return message.DiagramElement is Tp;
        }

        protected override void Consume(DiagramElementMessage<FormatTxt> message)
        {
            var crtShape = _parserContext.CurrentShape;
            var tp = message.DiagramElement as Tp;
            int tpId = tp.GetId();

            // The chain starts from null, so the first step either finds tabs on the shape or
            // leaves the value empty for the fallbacks. For example, take a shape with no tab
            // entry for id 2 whose text style gives none, but whose master has one. The third step
            // returns the master's collection, and the fourth step keeps it unchanged.
            TabCollection tabCollection = GetTabsPropertiesFromCurrentShape(crtShape, tpId, null);
            tabCollection = GetTabsPropertiesFromStyleToStyleInheritance(tabCollection, crtShape, tpId);
            tabCollection = GetTabsPropertiesFromMasterToShapeInheritance(tabCollection, crtShape, tpId);
            tabCollection = GetTabsPropertiesFromMasterToStyleInheritance(tabCollection, crtShape, tpId);
            
            if (tabCollection == null)
            {
                return;
            }

            PublishDiagramElementMessage(tabCollection);
        }

        private static TabCollection GetTabsPropertiesFromCurrentShape(Shape crtShape, int tpId, TabCollection tabCollection)
        {
            // The shape is queried twice, once to test and once to assign. When the query gives
            // null, the incoming collection is returned unchanged.
            if (crtShape.GetTabPropertiesFromTabsCollection(tpId) != null)
            {
                tabCollection = crtShape.GetTabPropertiesFromTabsCollection(tpId);
            }

            return tabCollection;
        }

        private TabCollection GetTabsPropertiesFromStyleToStyleInheritance(TabCollection tabCollection, Shape crtShape, int tpId)
        {
            if (tabCollection == null)
            {
                tabCollection = _textStyleInheritedFormattingService.GetInheritedTabsPropertiesElement(crtShape.TextStyle, tpId);
            }

            return tabCollection;
        }

        private static TabCollection GetTabsPropertiesFromMasterToShapeInheritance(TabCollection tabCollection, Shape crtShape, int tpId)
        {
            // A shape without a master keeps its current value, which is null at this point, and
            // the chain ends with nothing published.
            if (tabCollection == null && crtShape.MasterShape != null)
            {
                tabCollection = crtShape.MasterShape.GetTabPropertiesFromTabsCollection(tpId);
            }

            return tabCollection;
        }

        private TabCollection GetTabsPropertiesFromMasterToStyleInheritance(TabCollection tabCollection, Shape crtShape, int tpId)
        {
            if (tabCollection == null && crtShape.MasterShape != null)
            {
                // This is the last fallback and is returned directly. It may itself be null, which
                // Consume then drops.
                return _textStyleInheritedFormattingService.GetInheritedTabsPropertiesElement(crtShape.MasterShape.TextStyle, tpId);
            }

            return tabCollection;
        }

        private void PublishDiagramElementMessage<T>(T diagramElement)
        {
            var diagramElementMessage = new DiagramElementMessage<T>(diagramElement);
            _messageBus.Publish(diagramElementMessage);
        }
    }
}
