using System.Collections.Generic;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.TrackChanges
{
    /// <summary>
    /// <see cref="IDocumentRevisions"/>
    /// </summary>
    public class DocumentRevisions : List<IDocumentRevision>, IDocumentRevisions
    {
    }
}
