/*
 * Opens the editing wizard for a catalog object of a termbase. Edit rejects null input and system
 * objects, then picks one of five helpers by the node's type. Each helper checks that the object's
 * type matches that node type, looks up the definition by the object's name in the termbase's
 * matching collection, and starts its wizard. A failed lookup shows a permissions warning and a
 * failed wizard shows an error, and both give false. A wizard that returns normally gives true.
 */
using System;
using Garletor.MultiTerm.Client.UI;
using Garletor.MultiTerm.Studio.Administrator.Nodes;

namespace Garletor.MultiTerm.Studio.Administrator.Jobs
{
	/// <summary>
	/// Handles editing catalog objects.
	/// </summary>
	internal class EditCatalog
	{
		/// <summary>
		/// Starts editing a catalog object.
		/// </summary>
		/// <param name="node">The node that contains the catalog object.</param>
		/// <param name="catObj">The catalog object to edit. This object must belong to the termbase that is managed by the node.</param>
		/// <returns>True if the object changed, otherwise false.</returns>
		public static bool Edit(CatalogNode node, MultiTerm.Catalog.Interop.ICatalogObject catObj)
		{
			if (null == node || null == node.Data || (null == catObj))
				return false;

			// IsSystemObject is used as a flag here: any positive value stops editing before any
			// wizard is opened.
			if (catObj.IsSystemObject > 0)
				return false;

			bool ret = false;
			MultiTerm.TMO.Interop.ITermbase tb = node.Data.Termbase;
			// A node type outside the five cases leaves ret false.
			switch (node.Type)
			{
				case CatalogNode.tType.Layout:
					ret = EditLayoutObject(tb, catObj);
					break;

				case CatalogNode.tType.Filter:
					ret = EditFilterObject(tb, catObj);
					break;

				case CatalogNode.tType.InputModel:
					ret = EditInputModelObject(tb, catObj);
					break;

				case CatalogNode.tType.Import:
					ret = EditImportObject(tb, catObj);
					break;

				case CatalogNode.tType.Export:
					ret = EditExportObject(tb, catObj);
					break;
			}
			return ret;
		}

		private static bool EditLayoutObject(MultiTerm.TMO.Interop.ITermbase termbase, MultiTerm.Catalog.Interop.ICatalogObject catObj)
		{
			bool ret = false;
			// A type mismatch returns false with no message. An example is a filter object passed
			// with a Layout node.
			if (MultiTerm.Catalog.Interop.et_ObjectType.et_OT_Stylesheet == catObj.Type)
			{
				MultiTerm.TMO.Interop.LayoutDefinition layoutDef = null;
				try
				{
					// The indexer lookup by name is the permission check. Any exception is
					// reported as missing edit rights, and the early return keeps a null
					// definition from reaching StartWizard.
					layoutDef = termbase.LayoutDefinitions[catObj.Name];
				}
				catch
				{
					Desktop.Platform.Services.GlobalServices.MessageService.ShowWarning(null, PluginResources.ErrorObjectEditNeedPermissions);
					return false;
				}
				try
				{
					layoutDef.StartWizard(null);
					// ret becomes true as soon as StartWizard returns without throwing.
					ret = true;
				}
				catch (ArgumentException)
				{
					// Only the layout wizard maps an ArgumentException to the not-a-member
					// warning. Every other exception here, and in the other helpers, goes to the
					// generic error display.
					Desktop.Platform.Services.GlobalServices.MessageService.ShowWarning(null, PluginResources.Administrator_User_Not_A_Member);
				}
				catch (Exception ex)
				{
					Desktop.Platform.Services.GlobalServices.MessageService.ShowError(ex);
				}
			}
			return ret;
		}

		private static bool EditFilterObject(MultiTerm.TMO.Interop.ITermbase termbase, MultiTerm.Catalog.Interop.ICatalogObject catObj)
		{
			bool ret = false;
			if (MultiTerm.Catalog.Interop.et_ObjectType.et_OT_Filter == catObj.Type)
			{
				MultiTerm.TMO.Interop.FilterDefinition flt = null;
				try
				{
					// The filter lookup works like the layout lookup: any exception becomes the
					// permissions warning.
					flt = termbase.FilterDefinitions[catObj.Name];
				}
				catch
				{
					Desktop.Platform.Services.GlobalServices.MessageService.ShowWarning(null, PluginResources.ErrorObjectEditNeedPermissions);
					return false;
				}
				try
				{
					flt.StartWizard(null);
					ret = true;
				}
				catch (Exception ex)
				{
					Desktop.Platform.Services.GlobalServices.MessageService.ShowError(ex);
				}
			}
			return ret;
		}

		private static bool EditInputModelObject(MultiTerm.TMO.Interop.ITermbase termbase, MultiTerm.Catalog.Interop.ICatalogObject catObj)
		{
			bool ret = false;
			if (MultiTerm.Catalog.Interop.et_ObjectType.et_OT_InputModel == catObj.Type)
			{
				MultiTerm.TMO.Interop.InputModelDefinition inputMod = null;
				try
				{
					// Input models follow the same lookup-then-wizard steps, with the same false
					// results on failure.
					inputMod = termbase.InputModelDefinitions[catObj.Name];
				}
				catch
				{
					Desktop.Platform.Services.GlobalServices.MessageService.ShowWarning(null, PluginResources.ErrorObjectEditNeedPermissions);
					return false;
				}
				try
				{
					inputMod.StartWizard(null);
					ret = true;
				}
				catch (Exception ex)
				{
					Desktop.Platform.Services.GlobalServices.MessageService.ShowError(ex);
				}
			}
			return ret;
		}

		private static bool EditImportObject(MultiTerm.TMO.Interop.ITermbase termbase, MultiTerm.Catalog.Interop.ICatalogObject catObj)
		{
			bool ret = false;
			if (MultiTerm.Catalog.Interop.et_ObjectType.et_OT_Import == catObj.Type)
			{
				MultiTerm.TMO.Interop.ImportDefinition impDef = null;
				try
				{
					// Import definitions are looked up by the catalog object's name in
					// ImportDefinitions.
					impDef = termbase.ImportDefinitions[catObj.Name];
				}
				catch
				{
					Desktop.Platform.Services.GlobalServices.MessageService.ShowWarning(null, PluginResources.ErrorObjectEditNeedPermissions);
					return false;
				}
				try
				{
					impDef.StartWizard(null);
					ret = true;
				}
				catch (Exception ex)
				{
					Desktop.Platform.Services.GlobalServices.MessageService.ShowError(ex);
				}
			}
			return ret;
		}

		private static bool EditExportObject(MultiTerm.TMO.Interop.ITermbase termbase, MultiTerm.Catalog.Interop.ICatalogObject catObj)
		{
			bool ret = false;
			if (MultiTerm.Catalog.Interop.et_ObjectType.et_OT_Export == catObj.Type)
			{
				MultiTerm.TMO.Interop.ExportDefinition expDef = null;
				try
				{
					// Export definitions are looked up by the catalog object's name in
					// ExportDefinitions.
					expDef = termbase.ExportDefinitions[catObj.Name];
				}
				catch
				{
					Desktop.Platform.Services.GlobalServices.MessageService.ShowWarning(null, PluginResources.ErrorObjectEditNeedPermissions);
					return false;
				}
				
				try
				{
					// The export wizard takes two extra string arguments, which are passed as
					// empty strings.
					expDef.StartWizard(null, "", "");
					ret = true;
				}
				catch (Exception ex)
				{
					Desktop.Platform.Services.GlobalServices.MessageService.ShowError(ex);
				}
			}
			return ret;
		}
	}
}
