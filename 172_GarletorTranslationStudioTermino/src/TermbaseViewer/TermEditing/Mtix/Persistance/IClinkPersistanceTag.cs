/*
 * Extends a persistance tag with Clink cross-links, where addClink takes no position and get,
 * modify and remove address an existing link by integer index.
 */
using Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Infrastructure.Definition.Persistance;
using Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Mtix.Model;

namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Mtix.Persistance
{
    /// <summary>
    /// A persistance tag for an cross-link. 
    /// </summary>
    public interface IClinkPersistanceTag : IPersistanceTag
    {
        void addClink(Clink clink);
        Clink getClink(int index);
        void modifyClink(int index, Clink clink);
        void removeClink(int index);
    }
}
