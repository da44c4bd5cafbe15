/*
 * Implements catalogue actions for the termbase definition, which is saved as an xdt file. Edit
 * runs the definition wizard and detects a change by comparing the schema string before and after.
 * When the schema changed, every layout of the termbase is regenerated. After the user confirms,
 * the session termbases and the Studio session are restored. SaveAction writes the current
 * definition to the given file.
 */
using Garletor.MultiTerm.Catalog.Interop;
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.MultiTerm.Core.Resources;
using Garletor.MultiTerm.Core.Settings;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.Studio.Common.Utilities;
using Garletor.MultiTerm.TMO.Interop;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Studio.Catalogue.ObjectTypes
{
    class TermbaseDefinitionCatalogueObject : GenericCatalogueObject
    {
        #region Constructor

        public TermbaseDefinitionCatalogueObject()
        {
            Id = "TermbaseDefinitionCatalogueObject";
            Name = ResourceLibrary.GetString("Termbase_Definition");
            Extension = "xdt";
        }

        #endregion
        #region Action

        public override void Edit(TermbaseStatus termbase, List<ICatalogObject> items)
        {

            // The schema is captured before the wizard so that a wizard closed without changes
            // skips the layout updates and the question.
            string oldSchema = termbase.Termbase.Definition._Schema;
            termbase.Termbase.Definition.StartWizard();
            string newSchema = termbase.Termbase.Definition._Schema;
            if (oldSchema!=newSchema)
            {
                LayoutDefinitions layouts = termbase.Termbase.LayoutDefinitions;
                // Each layout is updated with null, unlike the catalogue's Update action, which
                // passes XML or an empty string.
                foreach (LayoutDefinition layout in layouts)
                {
                   layout.Update(null);
                }
                // Two newline characters are supplied as the format argument for the resource
                // string's placeholder.
                string question = string.Format(ResourceLibrary.GetString("Ask_Termbase_Definition_Changed"), "\n\n");
                if (DialogResult.Yes == GlobalServices.MessageService.AskYesNoQuestion(null, question))
                {
                    // The session termbases are restored before the Studio session, and only after
                    // a Yes answer.
                    SessionUtilities.RestoreSessionTermbases();
                    SessionUtilities.RestoreStudioSession();
                }
            }
        }

        protected override void SaveAction(TermbaseStatus termbase, string objectName, string fileName)
        {
            termbase.Termbase.Definition.Save(fileName);
        }

        #endregion
    }
}
