/*
 * Forms a base for catalogue object types. Id, Name and Extension drive the file dialogs. Save,
 * Load and Delete are fixed flows: each shows a dialog or a confirmation and then calls the
 * overridable SaveAction, LoadAction or DeleteAction, whose defaults do nothing. Every virtual
 * operation is empty here, so a type acts only on what it overrides. CopyObject duplicates a
 * catalogue object of a given type under a name that is unique in the user's catalogue. It reaches
 * the terminology connector through reflection and talks to the catalog interop directly.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Garletor.MultiTerm.Catalog.Interop;
using Garletor.MultiTerm.Client.Connectors;
using Garletor.MultiTerm.Client.TermAccess;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Resources;
using Garletor.MultiTerm.Core.Settings;
using Garletor.MultiTerm.Core.Utilities;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.Studio.Common.Utilities;

namespace Garletor.MultiTerm.Studio.Catalogue.ObjectTypes
{
    internal class GenericCatalogueObject : ICatalogueObject
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Extension { get; set; }
        /// <summary>
        /// This is assigned from outside, and derived types call it without a null check, so it
        /// must be set before those operations run.
        /// </summary>
        public ITermbaseService TermbaseService { get; set; }
        public ICatalogueService CatalogueService { get; set; }

        public bool ShowLoadDialog(ref string fileName)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            // For example, a Name of N and an Extension of xdf give "N (*.xdf)|*.xdf", which is
            // the only file type offered.
            fileDialog.Filter = Name + " (*." + Extension + ")|*." + Extension;
            fileDialog.DefaultExt = Extension;
            fileDialog.Multiselect = false;
            fileDialog.CheckFileExists = true;
            // Earlier dialog state is restored under Id + "Load". It is written back only on OK,
            // so a cancelled dialog leaves the stored state unchanged.
            GuiSettings.LoadFileDialog(fileDialog, Id + "Load");
            if (DialogResult.OK == fileDialog.ShowDialog())
            {
                fileName = fileDialog.FileName;
                GuiSettings.SaveFileDialog(fileDialog, Id + "Load");
                return true;
            }
            // On cancel, fileName keeps the value the caller passed in.
            return false;
        }

        public virtual void Add(TermbaseStatus termbase) { }

        public virtual void Activate(TermbaseStatus termbase, List<ICatalogObject> items) { }

        public virtual void Copy(TermbaseStatus termbase, List<ICatalogObject> items) { }

        public virtual void Edit(TermbaseStatus termbase, List<ICatalogObject> items) { }

        public virtual void Process(TermbaseStatus termbase, List<ICatalogObject> items) { }

        public virtual void Update(TermbaseStatus termbase, List<ICatalogObject> items) { }

        public virtual void Save(TermbaseStatus termbase, string objectName)
        {
            string fileName = null;
            string ext = Extension;
            string name = Name;
            string id = Id;
            // Only the suggested file name is made safe. The raw objectName still goes to
            // SaveAction, which looks up the object by it.
            string safeFileName = IOUtilities.GetSafeFileName(objectName);
            // The dialog fills fileName and returns true only when the user confirms. Otherwise
            // nothing is saved.
            if (FileUtilities.ShowSaveCatalogueObjectDialog(safeFileName, ref fileName, ext, name, id))
            {
                SaveAction(termbase, objectName, fileName);
            }
        }

        public virtual void Load(TermbaseStatus termbase)
        {
            var dlg = new LoadObjectDialog();
            // The dialog is given this object, presumably to show type-specific information;
            // LoadAction runs only when it returns OK.
            dlg.Object = this;
            if (DialogResult.OK == dlg.ShowDialog())
            {
                LoadAction(termbase, dlg.ObjectLocation, dlg.ObjectName, dlg.Description);
            }
        }

        public virtual void Delete(TermbaseStatus termbase, List<ICatalogObject> items)
        {
            // This builds one comma-separated list for the confirmation: items A, B and C give "A,
            // B, C". An empty list gives "", and the delete loop then does nothing.
            string objectNames = "";
            foreach (ICatalogObject item in items)
            {
                if ("" != objectNames)
                {
                    objectNames += ", ";
                }
                objectNames += item.Name;
            }
            // The type name, the termbase name and the joined object names are format arguments 0,
            // 1 and 2 of the resource string.
            var ask = string.Format(ResourceLibrary.GetString("Ask_Delete_Objects"), Name, termbase.Information.Name, objectNames);
            if (DialogResult.Yes == GlobalServices.MessageService.AskYesNoQuestion(null, ask))
            {
                foreach (ICatalogObject item in items)
                {
                    // Each object is deleted separately, so an exception stops the remaining
                    // deletions.
                    DeleteAction(termbase, item.Name);
                }
            }
        }

        protected virtual void LoadAction(TermbaseStatus termbase, string location, string name, string description) { }

        protected virtual void SaveAction(TermbaseStatus termbase, string objectName, string location) { }

        protected virtual void DeleteAction(TermbaseStatus termbase, string objectName) { }

        protected void CopyObject(TermbaseStatus termbase, et_ObjectType type, string objectName)
        {
            // The property is looked up on the connector's runtime type, so that type must expose
            // a TerminologyConnector property for the cast and GetValue below to succeed.
            PropertyInfo termbaseConnectorType = termbase.Termbase._TermbaseConnector.GetType().GetProperty("TerminologyConnector");
            ITerminologyConnector connector = (ITerminologyConnector)termbaseConnectorType.GetValue(termbase.Termbase._TermbaseConnector, null);
            MTCatalog catalog = new MTCatalogClass();
            string termbaseName = termbase.Termbase._TermbaseAPIName;
            // A new catalog connection is opened for each copy, scoped to the termbase's API name.
            catalog.InitConnection(termbase.Termbase._TermbaseConnector, termbaseName);
            // The user's termbase id scopes every catalogue query below and becomes the owner of
            // the copy.
            int userId = connector.Server.GetUserTermbaseId(termbaseName);
            ICatalogObjects objects = null;
            switch (type)
            {
                case et_ObjectType.et_OT_EXP_DEFINITION:
                    objects = catalog.GetExportDefinitions(userId);
                    break;
                case et_ObjectType.et_OT_FILTER:
                    objects = catalog.GetFilters(userId);
                    break;
                case et_ObjectType.et_OT_IMP_DEFINITION:
                    objects = catalog.GetImportDefinitions(userId);
                    break;
                case et_ObjectType.et_OT_INPUT_MODEL:
                    objects = catalog.GetInputModels(userId);
                    break;
                case et_ObjectType.et_OT_STYLESHEET:
                    objects = catalog.GetStyleSheets(userId);
                    break;
                // Types other than these five return without copying anything.
                default:
                    return;
            }
            ICatalogObject catObj = objects.GetByName(objectName);
            // Uniqueness is checked against all object names in the user's full catalogue, not
            // only against objects of the same type.
            string destinationName = GetUniqueName(catalog, userId, objectName);
            ICatalogObject obj = objects.AddObject(userId, EnumOwnerType.EnumOwnerType_User, destinationName, type, catObj.Description, 0);
            // The XML content is copied after the object is created. Until then the new object has
            // only the name, type and description.
            obj.XMLDescription = catObj.XMLDescription;
        }

        private static string GetUniqueName(MTCatalog catalogue, int userId, string objectName)
        {
            ICatalogAccess access = catalogue.GetFullCatalog(userId);
            object[] names;
            access.GetAllObjectNames(out names);
            return UniqueNameGenerator.Get(names, objectName);
        }
    }
}
