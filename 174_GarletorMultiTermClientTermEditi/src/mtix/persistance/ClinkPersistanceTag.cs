using System;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance.xml;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema;
using Garletor.MultiTerm.Client.TermEditing.mtix.model;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance;

namespace Garletor.MultiTerm.Client.TermEditing.mtix.persistance
{
    /// <summary>
    /// ClinkPersistanceTag
    ///
    /// Version: 1.0<br/>
    /// </summary>
    public interface ClinkPersistanceTag : PersistanceTag
    {
        /// <summary>
        /// add a clink
        /// @param clink clink
        /// </summary>
        void addClink(Clink clink);

        /// <summary>
        /// get a clink at index
        /// @param index
        /// @return clink
        /// </summary>
        Clink getClink(int index);

        /// <summary>
        /// modify the clink at index to clink
        /// @param index:the index. clink: the new clink
        /// </summary>
        void modifyClink(int index, Clink clink);

        /// <summary>
        /// remove a clink at index
        ///
        /// @param index
        /// </summary>
        void removeClink(int index);
    }
}
