/*
 * Implements catalogue actions for whole termbases, which are stored as sdltb files. Add asks for
 * a save location, builds termbase information for that file and hands it to the termbase service.
 * Delete asks for confirmation and then calls DeleteAction, which closes and removes the termbase
 * through the service and resets the catalogue selection.
 */
using System.Collections.Generic;
using Garletor.MultiTerm.Catalog.Interop;
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.Core.Resources;
using Garletor.MultiTerm.Core.Settings;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.Studio.Common.Utilities;
using Garletor.MultiTerm.TMO.Interop;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Studio.Catalogue.ObjectTypes
{
    class TermbaseCatalogueObject : GenericCatalogueObject
    {
        public TermbaseCatalogueObject()
        {
            Id = "TermbaseCatalogueObject";
            Name = "Termbase";
            Extension = "sdltb";
        }

        /// <summary>
        /// The item list is ignored, because the target is the termbase itself; its display name
        /// appears in the confirmation question.
        /// </summary>
        public override void Delete(TermbaseStatus termbase, List<ICatalogObject> items)
        {
            string question = string.Format(ResourceLibrary.GetString("Ask_Delete_Termbase"), termbase.Information.Name);

            if (DialogResult.Yes == GlobalServices.MessageService.AskYesNoQuestion(null, question))
            {
                DeleteAction(termbase, null);
            }
        }

        public override void Add(TermbaseStatus termbase)
        {
            string filename = null;

            // The dialog fills filename through ref. A false result means no file was chosen, and
            // nothing is created.
            if (!FileUtilities.ShowSaveCatalogueObjectDialog(ResourceLibrary.GetString("New_Termbase"), ref filename, Extension, Name, Id, ResourceLibrary.GetString("Save_New_Termbase")))
                return;

            // Create new termbase
            ITermbaseInfo ti = TermbaseUtilities.CreateTermbase(filename, null, TermbaseType.Common);
            TermbaseService.CreateTermbase(ti);
        }

        protected override void DeleteAction(TermbaseStatus termbase, string objectName)
        {
            // The termbase is closed before it is deleted. The catalogue then selects the termbase
            // type node with no item and no termbase, so nothing keeps pointing at the removed
            // termbase.
            TermbaseService.CloseTermbase(termbase);
            TermbaseService.DeleteTermbase(termbase);
            CatalogueService.SelectType(tCatalogueObjectType.TermbaseType, null, null);
        }
    }
}
