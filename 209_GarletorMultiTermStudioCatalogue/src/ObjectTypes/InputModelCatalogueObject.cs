/*
 * Manages input model definitions in a termbase's catalogue. It follows the same pattern as the
 * filter handler. Activation branches on usability: a deprecated model gives an error, an
 * upgradable one opens the wizard, and a current one becomes the termbase's input model. Loading
 * from file splits the same way, and an upgraded copy is kept only if the wizard changed its
 * content. Copies are written through the base's CopyObject and then the collection is refreshed,
 * and deletions are also followed by a refresh.
 */
using System;
using System.Collections.Generic;
using MultiTerm.Core.Telemetry;
using Garletor.MultiTerm.Catalog.Interop;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Resources;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Studio.Catalogue.ObjectTypes
{
    // Inside the namespace, so that TMO means the interop and not the namespace Garletor.MultiTerm.TMO.
    using TMO = Garletor.MultiTerm.TMO.Interop;

    internal class InputModelCatalogueObject : GenericCatalogueObject
    {
        public InputModelCatalogueObject()
        {
            // The Id is also the key for the stored load-dialog settings, as Id + "Load", and it
            // is passed to the save dialog.
            Id = "InputModelCatalogueObject";
            Name = ResourceLibrary.GetString("Input_Model_Definition");
            // The base load dialog offers only "*.xdm" files, built from this value.
            Extension = "xdm";
        }

        public override void Activate(TermbaseStatus termbase, List<ICatalogObject> items)
        {
            // Only the first selected item is used, so an empty list fails at items[0].
            TMO.InputModelDefinition inputModel = termbase.Termbase.InputModelDefinitions[items[0].Name];
            switch (inputModel.Usability)
            {
                case TMO.mtObjectUsability.mtOU_DEPRECATED:
                    GlobalServices.MessageService.ShowError(ResourceLibrary.GetString("Catalog_Object_Is_Unuseable"));
                    return;
                // An upgradable model opens the wizard instead of being activated, so
                // termbase.InputModel is left unchanged in this call.
                case TMO.mtObjectUsability.mtOU_USABLE_UPGRADE:
                    Edit(termbase, items);
                    return;
                case TMO.mtObjectUsability.mtOU_CURRENT:
                    termbase.InputModel = inputModel;
                    break;
            }
        }

        public override void Add(TermbaseStatus termbase)
        {
            // Any exception from the wizard or from telemetry is swallowed, so no error is shown.
            try
            {
                TMO.InputModelDefinition inputModel = termbase.Termbase.InputModelDefinitions.StartWizard();
                // A null result from the wizard means no model was created, so the event is
                // tracked only for a created one.
                if (inputModel != null)
                {
                    TelemetryHelper.TrackSimpleEvent("Create Input Model", null);
                }
            }
            catch (Exception)
            {
            }
        }

        public override void Copy(TermbaseStatus termbase, List<ICatalogObject> items)
        {
            foreach (ICatalogObject item in items)
            {
                CopyObject(termbase, et_ObjectType.et_OT_INPUT_MODEL, item.Name);
            }
            // Refreshed once after all copies, so that the collection sees the catalogue entries
            // written directly by CopyObject.
            termbase.Termbase.InputModelDefinitions.Refresh();
        }

        public override void Edit(TermbaseStatus termbase, List<ICatalogObject> items)
        {
            TMO.InputModelDefinition inputModel = termbase.Termbase.InputModelDefinitions[items[0].Name];
            Edit(inputModel);
        }

        private static void Edit(TMO.IInputModelDefinition inputModel)
        {
            inputModel.StartWizard();
        }

        protected override void LoadAction(TermbaseStatus termbase, string location, string name, string description)
        {
            bool objectCreatedWithNewerVersion;
            // The out flag separates an object that is deprecated because it was made by a newer
            // version from one that is simply unusable.
            TMO.mtObjectUsability usability = termbase.Termbase.InputModelDefinitions.CheckObjectUsabilityEx(location, out objectCreatedWithNewerVersion);

            switch (usability)
            {
                case TMO.mtObjectUsability.mtOU_DEPRECATED:
                    if (objectCreatedWithNewerVersion)
                    {
                        GlobalServices.MessageService.ShowError(ResourceLibrary.GetString("Catalog_Object_Created_With_Newer_Version"));
                        break;
                    }
                    GlobalServices.MessageService.ShowError(ResourceLibrary.GetString("Catalog_Object_Is_Unuseable"));
                    break;
                case TMO.mtObjectUsability.mtOU_USABLE_UPGRADE:
                    // The model is added before the wizard runs, so that the wizard edits the
                    // stored object.
                    TMO.InputModelDefinition model = termbase.Termbase.InputModelDefinitions.Add(name, description, location);
                    try
                    {
                        string originalContent = model.Content;
                        Edit(model);
                        string currentContent = model.Content;
                        // If the wizard leaves the content unchanged, the model that was just
                        // added is deleted again, so the upgrade keeps nothing.
                        if (originalContent == currentContent)
                        {
                            termbase.Termbase.InputModelDefinitions[model.Name].Delete();
                        }
                    }
                    catch (Exception)
                    {
                    }
                    break;
                case TMO.mtObjectUsability.mtOU_CURRENT:
                    try
                    {
                        // A failure to add a current model is ignored silently.
                        termbase.Termbase.InputModelDefinitions.Add(name, description, location);
                    }
                    catch (Exception)
                    {
                    }
                    break;
            }
        }

        protected override void SaveAction(TermbaseStatus termbase, string objectName, string fileName)
        {
            TMO.InputModelDefinition definition = termbase.Termbase.InputModelDefinitions[objectName];
            definition.Save(fileName);
        }

        protected override void DeleteAction(TermbaseStatus termbase, string objectName)
        {
            termbase.Termbase.InputModelDefinitions[objectName].Delete();
            // Refreshed after the deletion, so that the collection no longer lists the removed
            // model.
            termbase.Termbase.InputModelDefinitions.Refresh();
        }
    }
}
