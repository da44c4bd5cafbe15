/*
 * Markup visitor contract that also visits sequences of child items and returns, as a list, the
 * tags in a paragraph that it counts as relevant.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Processors
{
    internal interface ITagVerificationVisitor : IMarkupDataVisitor
    {
        List<AbstractTagExtended> GetRelevantTags(IParagraph paragraph);
        void VisitChildren(IEnumerable<IAbstractMarkupData> container);
    }
}
