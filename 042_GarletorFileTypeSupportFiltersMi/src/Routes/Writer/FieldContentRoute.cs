/*
 * Republishes a field paragraph unit's markup as events. Structure units contribute their Source
 * items and all other units their Target items. FieldMarkupDataEventsPublisher then publishes
 * events from those items in order.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
    using System.Collections.Generic;
    using Core.Infrastructure;
    using Core.Routes;
    using Framework.BilingualApi;
    using Infrastructure.Messages;
    using Services.Field;
    internal class FieldContentRoute : IRoute<FieldParagraphUnitFound>
    {
        private readonly FieldMarkupDataEventsPublisher _markupDataEventsPublisherService;

        public FieldContentRoute(FieldMarkupDataEventsPublisher markupDataEventsPublisherService)
        {
            _markupDataEventsPublisherService = markupDataEventsPublisherService;
        }

        public bool CanHandle(FieldParagraphUnitFound entity)
        {
            return true;
        }

        public void Handle(FieldParagraphUnitFound paragraphUnitFound)
        {
            // The items are copied into a new list, so the publisher walks a fixed snapshot of the
            // item references rather than the live source or target collection.
            var markupDataPosition = new List<IAbstractMarkupData>(paragraphUnitFound.ParagraphUnit.IsStructure
                ? paragraphUnitFound.ParagraphUnit.Source
                : paragraphUnitFound.ParagraphUnit.Target);

            _markupDataEventsPublisherService.PublishEventsFrom(markupDataPosition);
        }
    }
}
