using System;
using System.Collections.Generic;

namespace MideLix.API.Editor
{
    /// <summary>
    /// The editor's documents for add-on packages, addressed by their ids: listing, opening, activating, saving and
    /// closing them.
    /// </summary>
    public interface IDocumentsRegistry
    {
        IEnumerable<string> GetDocuments();

        string GetActiveDocument();

        string ActivateDocument(string documentId);

        string Open(string filePath);

        string Open(Guid projectFileId, EditingMode editingMode);

        string OpenMerged(IEnumerable<Guid> projectFileIds, EditingMode editingMode);

        void Save(string documentId);

        void SaveAs(string documentId);

        void SaveSourceAs(string documentId);

        void SaveTargetAs(string documentId);

        void Close(string documentId);
    }
}
