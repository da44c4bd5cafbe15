/*
 * Extends EditConnector with two mTerm operations. search returns strings matching a query against
 * a source index, capped by maxHits, with returnIds choosing the kind of result. merge combines
 * content with the entry named by entryId into an XmlDocument.
 */
using System.Xml;
using Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Infrastructure.Definition.Persistance;
using Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Mtix.Model;
using Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Infrastructure.XmlEdit;
using Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Mtix.Definition;
namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.mtixedit
{
    /// <summary>
    /// Defines methods for an mTerm concept editing controller.
    /// </summary>
    public interface MtixEditConnector : EditConnector
    {
        string[] search(string query, string sourceIndex, int maxHits, bool returnIds);
        XmlDocument merge(string content, string entryId);
    }
}
