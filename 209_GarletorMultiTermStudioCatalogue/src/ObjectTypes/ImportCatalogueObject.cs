/*
 * Manages import definitions in a termbase's catalogue. It adds and tracks import-specific
 * behaviour on top of the generic base's flows. Creating, editing and processing an import can
 * change the termbase's entries. Each of these counts the entries before and after and, when the
 * count changed and this is the active termbase, activates it again through TermbaseService.
 * Creation is recorded in telemetry with a process mode read from the definition's XML content.
 * Loading from file follows a three-way split on usability: deprecated objects are refused,
 * upgradable ones go through the wizard, and current ones are added.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using MultiTerm.Core.Telemetry;
using Garletor.MultiTerm.Catalog.Interop;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Resources;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Studio.Catalogue.ObjectTypes
{
    // Inside the namespace, so that TMO means the interop and not the namespace Garletor.MultiTerm.TMO.
    using TMO = Garletor.MultiTerm.TMO.Interop;

    internal class ImportCatalogueObject : GenericCatalogueObject
    {
        public ImportCatalogueObject()
        {
            Id = "ImportCatalogueObject";
            Name = ResourceLibrary.GetString("Import_Definition");
            Extension = "xdi";
        }

        public override void Activate(TermbaseStatus termbase, List<ICatalogObject> items)
        {
            // Only the first selected item is used, and it is stored as the termbase's import
            // definition with no usability check.
            TMO.ImportDefinition definition = termbase.Termbase.ImportDefinitions[items[0].Name];
            termbase.ImportDefinition = definition;
        }

        public override void Add(TermbaseStatus termbase)
        {
            // Every exception in this block is swallowed, including failures from the wizard, from
            // XML parsing in GetProcessMode and from re-activation.
            try
            {
                // The count is taken before the wizard runs, because the wizard may import
                // entries.
                int conceptCountBeforeImporting = termbase.Termbase.Entries.Count;
                TMO.ImportDefinition definition = termbase.Termbase.ImportDefinitions.StartWizard(termbase.Source.Label,
                    termbase.Target.Label);
                if (definition != null)
                {
                    // The definition XML is parsed only when telemetry is on, so a malformed
                    // definition cannot fail the creation otherwise.
                    if (Telemetry.IsEnabled)
                    {
                        var processMode = GetProcessMode(definition.Content);
                        var dimensions = new List<string> { "ProcessMode", processMode };
                        TelemetryHelper.TrackSimpleEvent("Create Import", dimensions);
                    }
                }
                var conceptCountAfterImporting = termbase.Termbase.Entries.Count;
                // Re-activation needs both a changed entry count and this termbase being the
                // active one. An import that changes entries but leaves the count unchanged
                // triggers nothing.
                if (conceptCountAfterImporting != conceptCountBeforeImporting &&
                    TermbaseService.ActiveTermbase == termbase)
                {
                    TermbaseService.ActivateTermbase(termbase);
                }
            }
            catch (Exception)
            {
            }
        }
        
        private string GetProcessMode(string content)
        {
            var doc = new XmlDocument();
            doc.LoadXml(content);
            // The content must have a root List element with a RespectMatch child. If it does not,
            // the node is null, the next line throws, and the catch in Add absorbs the exception.
            var respectMatchElement = doc.SelectSingleNode("/List/RespectMatch");
            var respectMatch = respectMatchElement.InnerText;
            int value;
            // Only the values 0, 5 and 6 have labels. Any other number, or text that is not a
            // number, gives "Unknown " plus the raw text, so "3" gives "Unknown 3".
            if (Int32.TryParse(respectMatch, out value))
            {
                switch (value)
                {
                    case 0:
                        return "Add as new";
                    case 5:
                        return "Sync on number";
                    case 6:
                        return "Sync on term";
                }
            }
            return "Unknown " + respectMatch;
        }

        public override void Copy(TermbaseStatus termbase, List<ICatalogObject> items)
        {
            foreach (ICatalogObject item in items)
            {
                CopyObject(termbase, et_ObjectType.et_OT_IMP_DEFINITION, item.Name);
            }
            // Refreshed once after all copies, so that the collection sees the catalogue entries
            // that CopyObject added.
            termbase.Termbase.ImportDefinitions.Refresh();
        }

        public override void Edit(TermbaseStatus termbase, List<ICatalogObject> items)
        {
            // The count is taken before the wizard runs, because editing an import definition can
            // also run the import and change the entries.
            int conceptCountBefore = termbase.Termbase.Entries.Count;
            TMO.ImportDefinition definition = termbase.Termbase.ImportDefinitions[items[0].Name];
            Edit(definition);
            int conceptCountAfter = termbase.Termbase.Entries.Count;
            if (conceptCountBefore != conceptCountAfter && TermbaseService.ActiveTermbase == termbase)
            {
                TermbaseService.ActivateTermbase(termbase);
            }
        }

        private static void Edit(TMO.IImportDefinition definition)
        {
            definition.StartWizard();
        }

        public override void Process(TermbaseStatus termbase, List<ICatalogObject> items)
        {
            // Unlike Add, this method has no try block, so failures from lookup or import reach
            // the caller.
            TMO.ImportDefinition definition = termbase.Termbase.ImportDefinitions[items[0].Name];
            var currentEntriesCount = termbase.Termbase.Entries.Count;
            // Runs the import as an automatic task, with the termbase's source and target labels.
            definition.ProcessImport(TMO.MtTaskType.mtWT_AUTOMATIC, termbase.Source.Label, termbase.Target.Label);
            var dimensions = new List<string> { "DefinitionName", definition.Name };
            // Tracked without the Telemetry.IsEnabled check that Add uses, and tracked before the
            // re-activation check.
            TelemetryHelper.TrackSimpleEvent("Import Termbase", dimensions);
            if (termbase.Termbase.Entries.Count != currentEntriesCount && TermbaseService.ActiveTermbase == termbase)
            {
                TermbaseService.ActivateTermbase(termbase);
            }

        }

        protected override void LoadAction(TermbaseStatus termbase, string location, string name, string description)
        {
            bool objectCreatedWithNewerVersion;
            // The out flag separates an object that is deprecated because it was made by a newer
            // version from one that is simply unusable.
            TMO.mtObjectUsability usability = termbase.Termbase.ImportDefinitions.CheckObjectUsabilityEx(location, out objectCreatedWithNewerVersion);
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
                    // The definition is added before the wizard runs. If the content is unchanged
                    // afterwards, the added object is deleted again, so nothing is kept.
                    TMO.ImportDefinition definition = termbase.Termbase.ImportDefinitions.Add(name, description, location);
                    try
                    {
                        string originalContent = definition.Content;
                        Edit(definition);
                        string currentContent = definition.Content;
                        if (originalContent == currentContent)
                        {
                            termbase.Termbase.ImportDefinitions[definition.Name].Delete();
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
                        termbase.Termbase.ImportDefinitions.Add(name, description, location);
                    }
                    catch (Exception)
                    {
                    }
                    break;
            }
        }

        protected override void SaveAction(TermbaseStatus termbase, string objectName, string fileName)
        {
            TMO.ImportDefinition definition = termbase.Termbase.ImportDefinitions[objectName];
            definition.Save(fileName);
        }

        protected override void DeleteAction(TermbaseStatus termbase, string objectName)
        {
            // The definition is removed by name, and the collection is not refreshed here.
            termbase.Termbase.ImportDefinitions[objectName].Delete();
        }
    }
}
