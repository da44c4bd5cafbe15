/*
 * Implements the catalogue actions for layout definitions, which are stored as xdl files on a
 * termbase. Each public action resolves the layout from termbase.Termbase.LayoutDefinitions using
 * the first selected item's name, or handles every selected item in Copy. LoadAction, SaveAction
 * and DeleteAction are overrides that the GenericCatalogueObject base class calls for import,
 * export and removal. Activation and file loading both branch on the layout's usability, and the
 * wizard opened by Edit is shared by activation and import.
 */
using System.Collections.Generic;
using Garletor.MultiTerm.Catalog.Interop;
using Garletor.MultiTerm.Client.Connectors;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Resources;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.TMO.Interop;
using Garletor.MultiTerm.Studio.Common.Utilities;
using System;
using System.Reflection;
using MultiTerm.Core.Telemetry;
using mtObjectUsability = Garletor.MultiTerm.TMO.Interop.mtObjectUsability;

namespace Garletor.MultiTerm.Studio.Catalogue.ObjectTypes
{
    class LayoutCatalogueObject : GenericCatalogueObject
    {
        #region Constructor

        public LayoutCatalogueObject()
        {
            Id = "LayoutCatalogueObject";
            Name = ResourceLibrary.GetString("Layout_Definition");
            Extension = "xdl";
        }
        #endregion
        #region Action

        public override void Activate(TermbaseStatus termbase, List<ICatalogObject> items)
        {
            // Only the first selected item is used, so callers must pass a non-empty list.
            LayoutDefinition layout = termbase.Termbase.LayoutDefinitions[items[0].Name];

            // Unless it is unusable, the layout becomes the active one after the switch,
            // including when it was opened for editing.
            switch (layout.Usability)
            {
                case mtObjectUsability.mtObjectUsabilityUnuseable:
                    // For an unusable layout the error is shown and the active layout is left
                    // unchanged.
                    GlobalServices.MessageService.ShowError(ResourceLibrary.GetString("Catalog_Object_Is_Unuseable"));
                    break;
                case mtObjectUsability.mtObjectUsabilityCanEdit:
                    Edit(termbase, items);
                    break;
                default:
                    termbase.Layout = layout;
                    break;
            }
            if (layout.Usability != mtObjectUsability.mtObjectUsabilityUnuseable)
                termbase.Layout = layout;
        }

        public override void Add(TermbaseStatus termbase)
        {
            try
            {
                // The wizard itself adds the layout. The result is used only to decide whether the
                // creation is recorded as a telemetry event, which happens only when a layout
                // object is returned.
                LayoutDefinition newLayout = termbase.Termbase.LayoutDefinitions.StartWizard();
                if (newLayout != null)
                {
                    TelemetryHelper.TrackSimpleEvent("Create Custom Layout");
                }
            }
            catch (Exception ex)
            {
            }
        }

        public override void Copy(TermbaseStatus termbase, List<ICatalogObject> items)
        {
            // Each selected item is copied separately through the base CopyObject with the layout
            // object type. The collection is refreshed once afterwards so that all copies appear
            // together.
            foreach (ICatalogObject item in items)
                CopyObject(termbase, et_ObjectType.etLD, item.Name);

            termbase.Termbase.LayoutDefinitions.Refresh();
        }


        public override void Edit(TermbaseStatus termbase, List<ICatalogObject> items)
        {
            LayoutDefinition layout = termbase.Termbase.LayoutDefinitions[items[0].Name];
            Edit(layout);
        }


        public override void Update(TermbaseStatus termbase, List<ICatalogObject> items)
        {
            LayoutDefinition layout = termbase.Termbase.LayoutDefinitions[items[0].Name];
            string xml = "";
            // Only system layouts get XML. They read it from the server resources by the layout's
            // name through the connector's TerminologyConnector property, which is looked up by
            // reflection. All other layouts are updated with an empty string.
            if (layout.IsSytemObject)
            {
                // Server tbx layout need to get xml from connectors
                PropertyInfo i = termbase.Termbase._TermbaseConnector.GetType().GetProperty("TerminologyConnector");
                ITerminologyConnector conn = (ITerminologyConnector)i.GetValue(termbase.Termbase._TermbaseConnector, null);
                xml = conn.Server.GetXmlFromResources(layout.Name);
            }
            layout.Update(xml);
        }


        private static void Edit(ILayoutDefinition layout)
        {
            layout.StartWizard();
        }
        #endregion
        #region Actions

        protected override void LoadAction(TermbaseStatus termbase, string location, string name, string description)
        {
            bool higherVersion;

            // The file at location is checked before anything is added. higherVersion picks the
            // message for an unusable file.
            mtObjectUsability use = termbase.Termbase.LayoutDefinitions.CheckObjectUsabilityEx(location, out higherVersion);
            switch (use)
            {
                case mtObjectUsability.mtObjectUsabilityUnuseable:
                {
                    if (higherVersion)
                        GlobalServices.MessageService.ShowError(ResourceLibrary.GetString("Catalog_Object_Created_With_Newer_Version"));
                    else
                        GlobalServices.MessageService.ShowError(ResourceLibrary.GetString("Catalog_Object_Is_Unuseable"));
                        break;
                    }
                case mtObjectUsability.mtObjectUsabilityCanEdit:
                {
                    // An editable file is added first and then opened in the wizard. If the
                    // content XML is identical before and after, the just-added layout is deleted
                    // again. An import is kept only when the user changed something in the wizard.
                    LayoutDefinition layout = termbase.Termbase.LayoutDefinitions.Add(name, description, location);
                    try
                    {
                        string oldXml = layout.Content;

                        Edit(layout);

                        string newXml = layout.Content;

                        if(oldXml == newXml)
                        {
                            termbase.Termbase.LayoutDefinitions[layout.Name].Delete();
                        }
                    }
                    catch (Exception ex)
                    {
                    }

                    break;
                }
                case mtObjectUsability.mtObjectUsabilityCanUse:
                {
                    try
                    {
                        // A directly usable file is added without opening the wizard.
                        termbase.Termbase.LayoutDefinitions.Add(name, description, location);
                    }
                    catch (Exception ex)
                    {
                    }

                    break;
                }
                default:
                    return;
            }
        }
        
        /// <summary>
        /// The layout is looked up by name, so a name that is not in the collection fails at this
        /// indexer.
        /// </summary>
        protected override void SaveAction(TermbaseStatus termbase, string objectName, string fileName)
        {
            LayoutDefinition layout = termbase.Termbase.LayoutDefinitions[objectName];
            layout.Save(fileName);
        }


        protected override void DeleteAction(TermbaseStatus termbase, string objectName)
        {
            termbase.Termbase.LayoutDefinitions[objectName].Delete();
            // The refresh after deletion updates the cached collection so the deleted layout is no
            // longer listed.
            termbase.Termbase.LayoutDefinitions.Refresh();
        }


        #endregion
    }
}
