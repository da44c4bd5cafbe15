/*
 * Extends the markup visitor with a call to visit the children of a container of markup items.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Visio.Writer
{
    internal interface IMarkupDataExtendedVisitor : IMarkupDataVisitor
    {
        void VisitChildren(IEnumerable<IAbstractMarkupData> container);
    }
}
