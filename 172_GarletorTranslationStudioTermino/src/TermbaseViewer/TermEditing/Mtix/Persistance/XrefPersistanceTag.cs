/*
 * Extends a persistance tag with Xref references, where addXref takes no position and get, modify
 * and remove address an existing reference by integer index.
 */
using Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Infrastructure.Definition.Persistance;
using Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Mtix.Model;

namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Mtix.Persistance
{
    /// <summary>
    /// A persistance tag for an xref. 
    /// </summary>
    public interface XrefPersistanceTag : IPersistanceTag
    {
        void addXref(Xref xref);
        Xref getXref(int index);
        void modifyXref(int index, Xref xref);
        void removeXref(int index);
    }
}
