/*
 * Contract for the per-type catalogue object handlers that the actions obtain from
 * CatalogueObjectFactory. Each operation takes the termbase status and, where it acts on a
 * selection, the list of selected catalogue objects. The actions set the service properties as
 * needed before calling an operation.
 */
using System.Collections.Generic;
using Garletor.MultiTerm.Catalog.Interop;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Catalogue.ObjectTypes
{
    #region ICatalogueObject

    public interface ICatalogueObject
    {
        string Id { get; set; }
        string Name { get; set; }
        string Extension { get; set; }

        ITermbaseService TermbaseService { get; set; }

        ICatalogueService CatalogueService { get; set; }

        void Activate(TermbaseStatus termbase, List<ICatalogObject> items);

        /// <summary>
        /// Takes only a termbase; the termbase-create action passes null here.
        /// </summary>
        void Add(TermbaseStatus termbase);

        void Copy(TermbaseStatus termbase, List<ICatalogObject> items);

        void Edit(TermbaseStatus termbase, List<ICatalogObject> items);

        void Load(TermbaseStatus termbase);

        void Save(TermbaseStatus termbase, string objectName);

        void Delete(TermbaseStatus termbase, List<ICatalogObject> items);

        void Process(TermbaseStatus termbase, List<ICatalogObject> items);

        void Update(TermbaseStatus termbase, List<ICatalogObject> items);

        /// <summary>
        /// The file name is passed by ref, so the caller sees any name the implementation writes
        /// back.
        /// </summary>
        bool ShowLoadDialog(ref string fileName);
    }

    #endregion
}
