using System;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance.xml;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema;
using Garletor.MultiTerm.Client.TermEditing.mtix.model;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance;

namespace Garletor.MultiTerm.Client.TermEditing.mtix.persistance
{
    /// <summary>
    /// XrefPersistanceTag
    ///
    ///
    ///
    /// Version: 1.0<br/>
    /// </summary>
    public interface XrefPersistanceTag : PersistanceTag
    {
        /// <summary>
        /// add a xref
        /// @param xref
        /// </summary>
        void addXref(Xref xref);

        /// <summary>
        /// get a xref at index
        /// @param index
        /// @return :the xref
        /// </summary>
        Xref getXref(int index);

        /// <summary>
        /// modify the xref to xxref at index
        /// @param index: the index. xref: the new xref
        /// </summary>
        void modifyXref(int index, Xref xref);

        /// <summary>
        /// remove a xref at index
        /// @param index
        /// </summary>
        void removeXref(int index);
    }
}
