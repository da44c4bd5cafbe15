/*
 * Exports a catalog object from a termbase to a file the user picks. Save switches on the node's
 * type and passes the termbase and object to the matching method. Each method checks that the
 * object's own type matches and builds a safe default file name from the object's name. It shows a
 * save dialog set up from that type's catalog info, then looks the object up by name in the
 * termbase's matching definitions collection and saves it to the chosen path. The five methods
 * follow the same steps with a different type constant, info getter and collection.
 */
using System;
using System.Windows.Forms;
using Garletor.MultiTerm.Catalog.Interop;
using Garletor.MultiTerm.Core.Utilities;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Studio.Administrator.Nodes;
using Garletor.MultiTerm.Studio.Common.Utilities;
using Garletor.MultiTerm.TMO.Interop;
using CatalogNode = Garletor.MultiTerm.Studio.Administrator.Nodes.CatalogNode;

namespace Garletor.MultiTerm.Studio.Administrator.Jobs
{
	internal class SaveCatalog
	{
		/// <summary>
		/// Returns true only after a file was written; null arguments or an unlisted node type
		/// return false.
		/// </summary>
		public static bool Save(CatalogNode node, ICatalogObject catObj)
		{
			if (node == null || node.Data == null || catObj == null) return false;

			bool saved = false;

			// Example: a Filter node paired with an OT_LAYOUT object goes to SaveFilterObject,
			// whose type check fails, so no dialog opens and false is returned.
			switch (node.Type)
			{
				case CatalogNode.tType.Layout:
					saved = SaveLayoutObject(node.Data.Termbase, catObj);
					break;

				case CatalogNode.tType.Filter:
					saved = SaveFilterObject(node.Data.Termbase, catObj);
					break;

				case CatalogNode.tType.InputModel:
					saved = SaveInputModelObject(node.Data.Termbase, catObj);
					break;

				case CatalogNode.tType.Import:
					saved = SaveImportObject(node.Data.Termbase, catObj);
					break;

				case CatalogNode.tType.Export:
					saved = SaveExportObject(node.Data.Termbase, catObj);
					break;
			}

			return saved;
		}

		private static bool SaveLayoutObject(ITermbase termbase, ICatalogObject catalogObject)
		{
			bool saved = false;

			if (et_ObjectType.OT_LAYOUT == catalogObject.Type)
			{
				// The object's name is passed through GetSafeFileName so it can serve as the
				// suggested file name in the dialog.
				string safeFileName = IOUtilities.GetSafeFileName(catalogObject.Name);

				CatalogUtils.CatalogInfo object_info = CatalogUtils.GetLayoutObjectInfo();

				string pathToObject = null;

				// The chosen path comes back by reference; when the dialog returns false nothing
				// is looked up or written and the method returns false.
				if (FileUtilities.ShowSaveCatalogueObjectDialog(safeFileName, ref pathToObject, object_info.Extension, object_info.Name, object_info.Id))
				{
					// The collection is cast to ILayoutDefinitions to use its indexer, which finds
					// the object by the same name the catalog object carries.
					LayoutDefinition layout = ((ILayoutDefinitions)termbase.LayoutDefinitions)[catalogObject.Name];
					layout.Save(pathToObject);
					saved = true;
				}
			}

			return saved;
		}

		/// <summary>
		/// Same steps as SaveLayoutObject with OT_FILTER, filter catalog info and
		/// FilterDefinitions.
		/// </summary>
		private static bool SaveFilterObject(ITermbase termbase, ICatalogObject catalogObject)
		{
			bool saved = false;

			if (et_ObjectType.OT_FILTER == catalogObject.Type)
			{
				string safeFileName = IOUtilities.GetSafeFileName(catalogObject.Name);

				CatalogUtils.CatalogInfo object_info = CatalogUtils.GetFilterObjectInfo();

				string pathToObject = null;

				if (FileUtilities.ShowSaveCatalogueObjectDialog(safeFileName, ref pathToObject, object_info.Extension, object_info.Name, object_info.Id))
				{
					FilterDefinition layout = ((IFilterDefinitions)termbase.FilterDefinitions)[catalogObject.Name];
					layout.Save(pathToObject);
					saved = true;
				}
			}

			return saved;
		}

		/// <summary>
		/// Same steps with OT_INPUT_MODEL, input model catalog info and InputModelDefinitions.
		/// </summary>
		private static bool SaveInputModelObject(ITermbase termbase, ICatalogObject catalogObject)
		{
			bool saved = false;

			if (et_ObjectType.OT_INPUT_MODEL == catalogObject.Type)
			{
				string safeFileName = IOUtilities.GetSafeFileName(catalogObject.Name);

				CatalogUtils.CatalogInfo object_info = CatalogUtils.GetInputModelObjectInfo();

				string pathToObject = null;

				if (FileUtilities.ShowSaveCatalogueObjectDialog(safeFileName, ref pathToObject, object_info.Extension, object_info.Name, object_info.Id))
				{
					InputModelDefinition layout = ((IInputModelDefinitions)termbase.InputModelDefinitions)[catalogObject.Name];
					layout.Save(pathToObject);
					saved = true;
				}
			}

			return saved;
		}

		/// <summary>
		/// Same steps with OT_IMPORT, import catalog info and ImportDefinitions.
		/// </summary>
		private static bool SaveImportObject(ITermbase termbase, ICatalogObject catalogObject)
		{
			bool saved = false;

			if (et_ObjectType.OT_IMPORT == catalogObject.Type)
			{
				string safeFileName = IOUtilities.GetSafeFileName(catalogObject.Name);

				CatalogUtils.CatalogInfo object_info = CatalogUtils.GetImportObjectInfo();

				string pathToObject = null;

				if (FileUtilities.ShowSaveCatalogueObjectDialog(safeFileName, ref pathToObject, object_info.Extension, object_info.Name, object_info.Id))
				{
					ImportDefinition layout = ((IImportDefinitions)termbase.ImportDefinitions)[catalogObject.Name];
					layout.Save(pathToObject);
					saved = true;
				}
			}

			return saved;
		}

		/// <summary>
		/// Same steps with OT_EXPORT, export catalog info and ExportDefinitions.
		/// </summary>
		private static bool SaveExportObject(ITermbase termbase, ICatalogObject catalogObject)
		{
			bool saved = false;

			if (et_ObjectType.OT_EXPORT == catalogObject.Type)
			{
				string safeFileName = IOUtilities.GetSafeFileName(catalogObject.Name);

				CatalogUtils.CatalogInfo object_info = CatalogUtils.GetExportObjectInfo();

				string pathToObject = null;

				if (FileUtilities.ShowSaveCatalogueObjectDialog(safeFileName, ref pathToObject, object_info.Extension, object_info.Name, object_info.Id))
				{
					ExportDefinition layout = ((IExportDefinitions)termbase.ExportDefinitions)[catalogObject.Name];
					layout.Save(pathToObject);
					saved = true;
				}
			}

			return saved;
		}
	}
}
