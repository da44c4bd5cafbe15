/*
 * Creates a new catalog object (layout, filter, input model, import or export definition) for a
 * termbase by running the matching wizard component. The node's type chooses one of five creators,
 * which all follow the same steps: connect the wizard to the termbase in add mode, show it, and if
 * it finishes read back the definition name, object and description. These are stored through
 * CatalogUtils.AddObject, then the termbase's own definitions collection for that kind is
 * refreshed. Each component lives in its own interop namespace with its own IMtCommonAccess and
 * et_Processing types, which is why the steps are repeated rather than shared.
 */
using System;

using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Studio.Administrator.Nodes;

namespace Garletor.MultiTerm.Studio.Administrator.Jobs
{
    class CreateCatalog
    {
        /// <summary>
        /// Returns true only when a wizard finished and its object was stored; a null node or data,
        /// or a type not listed in the switch, gives false.
        /// </summary>
        public static bool Create(CatalogNode node)
        {
            if (null == node || null == node.Data)
                return false;

            bool changed = false;

            switch (node.Type)
            {
                case CatalogNode.tType.Layout:
                    changed = CreateLayoutObject(node);
                    break;
                case CatalogNode.tType.Filter:
                    changed = CreateFilterObject(node);
                    break;
                case CatalogNode.tType.InputModel:
                    changed = CreateInputModelObject(node);
                    break;
                case CatalogNode.tType.Import:
                    changed = CreateImportObject(node);
                    break;
                case CatalogNode.tType.Export:
                    changed = CreateExportObject(node);
                    break;
            }

            return changed;
        }

        #region Create catalog from components
        /// <summary>
        /// Builds a layout definition through the style sheet wizard.
        /// </summary>
        private static bool CreateLayoutObject(CatalogNode node)
        {
            bool changed = false;
            try
            {
                Garletor.MultiTerm.TMO.Interop.ITermbase termbase = node.Data.Termbase;

                Garletor.MultiTerm.StyleSheet.Interop.IMtCommonAccess mtLayout = new Garletor.MultiTerm.StyleSheet.Interop.MtStyleSheetClass();
                // The wizard must be connected to the termbase's connector and API name before it
                // is shown; the add mode makes it create a new definition.
                mtLayout.InitConnection(termbase._TermbaseConnector,
                    termbase._TermbaseAPIName, Garletor.MultiTerm.StyleSheet.Interop.et_Processing.et_PROCESSING_ADD);

                // If the wizard is cancelled nothing is written and the method returns false.
                if (mtLayout.ShowWizardIsOK())
                {
                    string definitionName = mtLayout.GetDefinitionName();
                    string @object = mtLayout.GetObject();
                    string description = mtLayout.GetDescription();

                    // The three values read from the wizard are stored in the catalog as a layout
                    // object.
                    CatalogUtils.AddObject(node, Garletor.MultiTerm.Catalog.Interop.et_ObjectType.et_OBJECT_LAYOUT, definitionName, @object, description);

                    // Refreshed only after AddObject, so the termbase's layout collection includes
                    // the new definition; if AddObject throws, this and the true result are
                    // skipped.
                    termbase.LayoutDefinitions.Refresh();

                    changed = true;
                }
            }
            catch (Exception exception)
            {
                // Any failure, whether connecting, in the wizard or when storing, is shown to the
                // user and reported as no change.
                GlobalServices.MessageService.ShowError(exception);
            }

            return changed;
        }

        /// <summary>
        /// Builds a filter definition through the filter wizard, using the same connect, show, read
        /// and store steps as the layout creator.
        /// </summary>
        private static bool CreateFilterObject(CatalogNode node)
        {
            bool changed = false;
            try
            {
                Garletor.MultiTerm.TMO.Interop.ITermbase termbase = node.Data.Termbase;

                Garletor.MultiTerm.Filter.Interop.IMtCommonAccess mtFilter = new Garletor.MultiTerm.Filter.Interop.MtFilterClass();
                mtFilter.InitConnection(termbase._TermbaseConnector,
                    termbase._TermbaseAPIName, Garletor.MultiTerm.Filter.Interop.et_Processing.et_PROCESSING_ADD);

                if (mtFilter.ShowWizardIsOK())
                {
                    string definitionName = mtFilter.GetDefinitionName();
                    string @object = mtFilter.GetObject();
                    string description = mtFilter.GetDescription();

                    CatalogUtils.AddObject(node, Garletor.MultiTerm.Catalog.Interop.et_ObjectType.et_OBJECT_FILTER, definitionName, @object, description);

                    // Refreshes the filter collection so the new definition is seen on the
                    // termbase.
                    termbase.FilterDefinitions.Refresh();

                    changed = true;
                }
            }
            catch (Exception exception)
            {
                GlobalServices.MessageService.ShowError(exception);
            }

            return changed;
        }

        /// <summary>
        /// Builds an input model definition through the input model wizard, with the same steps and
        /// error handling as the other creators.
        /// </summary>
        private static bool CreateInputModelObject(CatalogNode node)
        {
            bool changed = false;
            try
            {
                Garletor.MultiTerm.TMO.Interop.ITermbase termbase = node.Data.Termbase;

                Garletor.MultiTerm.InputModel.Interop.IMtCommonAccess mtInputModel = new Garletor.MultiTerm.InputModel.Interop.MtInputModelClass();
                mtInputModel.InitConnection(termbase._TermbaseConnector,
                    termbase._TermbaseAPIName, Garletor.MultiTerm.InputModel.Interop.et_Processing.et_PROCESSING_ADD);

                if (mtInputModel.ShowWizardIsOK())
                {
                    string definitionName = mtInputModel.GetDefinitionName();
                    string @object = mtInputModel.GetObject();
                    string description = mtInputModel.GetDescription();

                    CatalogUtils.AddObject(node, Garletor.MultiTerm.Catalog.Interop.et_ObjectType.et_OBJECT_INPUTMODEL, definitionName, @object, description);

                    // Refreshes the input model collection after the object is stored.
                    termbase.InputModelDefinitions.Refresh();

                    changed = true;
                }
            }
            catch (Exception exception)
            {
                GlobalServices.MessageService.ShowError(exception);
            }

            return changed;
        }

        /// <summary>
        /// Builds an import definition through the import wizard; cancelling or any exception
        /// returns false.
        /// </summary>
        private static bool CreateImportObject(CatalogNode node)
        {
            bool changed = false;
            try
            {
                Garletor.MultiTerm.TMO.Interop.ITermbase termbase = node.Data.Termbase;

                Garletor.MultiTerm.Import.Interop.IMtCommonAccess mtImport = new Garletor.MultiTerm.Import.Interop.MtImportClass();
                mtImport.InitConnection(termbase._TermbaseConnector,
                    termbase._TermbaseAPIName, Garletor.MultiTerm.Import.Interop.et_Processing.et_PROCESSING_ADD);

                if (mtImport.ShowWizardIsOK())
                {
                    string definitionName = mtImport.GetDefinitionName();
                    string @object = mtImport.GetObject();
                    string description = mtImport.GetDescription();

                    CatalogUtils.AddObject(node, Garletor.MultiTerm.Catalog.Interop.et_ObjectType.et_OBJECT_IMPORT, definitionName, @object, description);

                    // Refreshes the import collection after the object is stored.
                    termbase.ImportDefinitions.Refresh();

                    changed = true;
                }
            }
            catch (Exception exception)
            {
                GlobalServices.MessageService.ShowError(exception);
            }

            return changed;
        }

        /// <summary>
        /// Builds an export definition through the export wizard; cancelling or any exception
        /// returns false.
        /// </summary>
        private static bool CreateExportObject(CatalogNode node)
        {
            bool changed = false;
            try
            {
                Garletor.MultiTerm.TMO.Interop.ITermbase termbase = node.Data.Termbase;

                Garletor.MultiTerm.Export.Interop.IMtCommonAccess mtExport = new Garletor.MultiTerm.Export.Interop.MtExportClass();
                mtExport.InitConnection(termbase._TermbaseConnector,
                    termbase._TermbaseAPIName, Garletor.MultiTerm.Export.Interop.et_Processing.et_PROCESSING_ADD);

                if (mtExport.ShowWizardIsOK())
                {
                    string definitionName = mtExport.GetDefinitionName();
                    string @object = mtExport.GetObject();
                    string description = mtExport.GetDescription();

                    CatalogUtils.AddObject(node, Garletor.MultiTerm.Catalog.Interop.et_ObjectType.et_OBJECT_EXPORT, definitionName, @object, description);

                    // Refreshes the export collection after the object is stored.
                    termbase.ExportDefinitions.Refresh();

                    changed = true;
                }
            }
            catch (Exception exception)
            {
                GlobalServices.MessageService.ShowError(exception);
            }

            return changed;
        }
        #endregion
    }
}
