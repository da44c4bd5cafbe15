/*
 * Manages filter definitions in a termbase's catalogue. It supplies the filter-specific steps that
 * the generic base's load, save, delete and copy flows call back into. Each step looks up the
 * definition by name in the termbase's FilterDefinitions collection. Activation and file loading
 * both branch on the object's usability: deprecated objects are refused with an error, upgradable
 * ones go through the editing wizard, and current ones are used as they are. Activating a current
 * filter stores it as the termbase's filter, and deleting clears that slot first when the names
 * match.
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

    internal class FilterCatalogueObject : GenericCatalogueObject
    {
        public FilterCatalogueObject()
        {
            // The Id is also the key under which the base class stores load-dialog settings, as Id
            // + "Load", and it is passed to the save dialog.
            Id = "FilterCatalogueObject";
            Name = ResourceLibrary.GetString("Filter_Definition");
            // The base load dialog builds its file filter from this value, giving "*.xdf".
            Extension = "xdf";
        }

        public override void Activate(TermbaseStatus termbase, List<ICatalogObject> items)
        {
            // Only the first selected item is used, so an empty list fails at items[0].
            TMO.FilterDefinition filter = termbase.Termbase.FilterDefinitions[items[0].Name];
            // A usability value other than the three cases below falls through, and nothing
            // happens.
            switch (filter.Usability)
            {
                case TMO.mtObjectUsability.mtOU_DEPRECATED:
                    GlobalServices.MessageService.ShowError(ResourceLibrary.GetString("Catalog_Object_Is_Unuseable"));
                    return;
                // An upgradable filter opens the wizard instead of being activated, so
                // termbase.Filter is left unchanged in this call.
                case TMO.mtObjectUsability.mtOU_USABLE_UPGRADE:
                    Edit(termbase, items);
                    return;
                case TMO.mtObjectUsability.mtOU_CURRENT:
                    termbase.Filter = filter;
                    break;
            }
        }

        public override void Add(TermbaseStatus termbase)
        {
            // Any exception from the wizard or from telemetry is swallowed, so no error is shown.
            try
            {
                TMO.FilterDefinition filter = termbase.Termbase.FilterDefinitions.StartWizard();
                // A null result from the wizard means no filter was created, so the event is
                // tracked only for a created one.
                if (filter != null)
                {
                    TelemetryHelper.TrackSimpleEvent("Create Filter", null);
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
                CopyObject(termbase, et_ObjectType.et_OT_FILTER, item.Name);
            }
            // Refreshed once after all copies so that the collection picks up the entries written
            // directly to the catalogue by CopyObject.
            termbase.Termbase.FilterDefinitions.Refresh();
        }

        public override void Edit(TermbaseStatus termbase, List<ICatalogObject> items)
        {
            TMO.FilterDefinition definition = termbase.Termbase.FilterDefinitions[items[0].Name];
            Edit(definition);
        }

        private static void Edit(TMO.IFilterDefinition filter)
        {
            filter.StartWizard();
        }

        protected override void LoadAction(TermbaseStatus termbase, string location, string name, string description)
        {
            bool objectCreatedWithNewerVersion;
            // The out flag separates an object that is deprecated because it was made by a newer
            // version from one that is simply unusable.
            TMO.mtObjectUsability usability = termbase.Termbase.FilterDefinitions.CheckObjectUsabilityEx(location, out objectCreatedWithNewerVersion);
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
                    // The definition is added to the termbase before the wizard runs, so that the
                    // wizard edits the stored object.
                    TMO.FilterDefinition filter = termbase.Termbase.FilterDefinitions.Add(name, description, location);
                    try
                    {
                        string originalContent = filter.Content;
                        Edit(filter);
                        string currentContent = filter.Content;
                        // If the wizard leaves the content unchanged, the object that was just
                        // added is deleted again, so the upgrade keeps nothing.
                        if (originalContent == currentContent)
                        {
                            termbase.Termbase.FilterDefinitions[filter.Name].Delete();
                        }
                    }
                    catch (Exception)
                    {
                    }
                    break;
                case TMO.mtObjectUsability.mtOU_CURRENT:
                    try
                    {
                        // A failure to add a current definition is ignored silently.
                        termbase.Termbase.FilterDefinitions.Add(name, description, location);
                    }
                    catch (Exception)
                    {
                    }
                    break;
            }
        }

        protected override void SaveAction(TermbaseStatus termbase, string objectName, string fileName)
        {
            TMO.FilterDefinition definition = termbase.Termbase.FilterDefinitions[objectName];
            definition.Save(fileName);
        }

        protected override void DeleteAction(TermbaseStatus termbase, string objectName)
        {
            // The active filter is cleared before deletion, so termbase.Filter never keeps a
            // deleted definition.
            if (termbase.Filter != null && termbase.Filter.Name == objectName)
            {
                termbase.Filter = null;
            }
            termbase.Termbase.FilterDefinitions[objectName].Delete();
            termbase.Termbase.FilterDefinitions.Refresh();
        }
    }
}
