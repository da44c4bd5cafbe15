/*
 * Extends the markup data visitor with methods that publish a paragraph unit, a single item, or
 * every item of a container as events.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services
{
    public interface IMarkupDataExtendedVisitor : IMarkupDataVisitor
    {
        void PublishEventsFrom(IEnumerable<IAbstractMarkupData> container);
        void PublishParagraphUnit(IParagraphUnit paragraph);
        void PublishEvent(IAbstractMarkupData placeholder);
    }
}
