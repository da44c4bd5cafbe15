/*
 * Markup visitor contract, extended with a method that visits a whole sequence of child markup
 * items.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Messaging
{
    internal interface IMarkupDataExtendedVisitor : IMarkupDataVisitor
    {
        void VisitChildren(IEnumerable<IAbstractMarkupData> container);
    }
}
