/*
 * A markup data visitor that also exposes text and can clear it.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Json.Writer
{
    internal interface IParagraphUnitVisitor : IMarkupDataVisitor
    {
        string Text { get; }

        void ClearText();
    }
}
