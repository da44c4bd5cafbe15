/*
 * Extends a persistance tag with Href references, where addHref takes no position and get, modify
 * and remove address an existing reference by integer index.
 */
using Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Infrastructure.Definition.Persistance;
using Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Mtix.Model;

namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Mtix.Persistance
{
    /// <summary>
    /// A persistance tag for an href reference. 
    /// </summary>
    public interface IHrefPersistanceTag : IPersistanceTag
    {
        void addHref(Href href);
        Href getHref(int index);
        void modifyHref(int index, Href href);
        void removeHref(int index);
    }
}
