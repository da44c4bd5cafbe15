using System;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance.xml;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema;
using Garletor.MultiTerm.Client.TermEditing.mtix.model;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance;

namespace Garletor.MultiTerm.Client.TermEditing.mtix.persistance
{
    /// <summary>
    /// Interface HrefPersistanceTag
    ///
    ///
    ///
    /// Version: 1.0<br/>
    /// </summary>
    public interface HrefPersistanceTag : PersistanceTag
    {
        /// <summary>
        /// add a href
        /// @param href href
        /// </summary>
        void addHref(Href href);

        /// <summary>
        /// get a href at index
        /// @param index
        /// @return href
        /// </summary>
        Href getHref(int index);

        /// <summary>
        /// modify the href at index to href
        /// @param index:the index. href: the new href
        /// </summary>
        void modifyHref(int index, Href href);

        /// <summary>
        /// remove a href at index
        /// @param index
        /// </summary>
        void removeHref(int index);
    }
}
