using System;
using Garletor.MultiTerm.Client.UI;
using Garletor.MultiTerm.Studio.Administrator.Nodes;

namespace Garletor.MultiTerm.Studio.Administrator.Jobs
{
	/// <summary>
	/// Handles deletion of catalog objects.
	/// </summary>
	internal class DeleteCatalog
	{
		/// <summary>
		/// Removes the object from a database server after asking for a confirmation.
		/// </summary>
		/// <param name="node">The node that contains the catalog object.</param>
		/// <param name="catObj">The catalog object to delete. This object must belong to the termbase that is managed by the node.</param>
		/// <returns>True if the object was deleted, otherwise false.</returns>
		public static bool Delete(CatalogNode node, MultiTerm.Catalog.Interop.ICatalogObject catObj)
		{
			// Without a node, its termbase data or an object there is nothing to check or remove,
			// so the call reports that nothing was deleted.
			if (null == node || null == node.Data || (null == catObj))
				return false;

			bool typeMatches = false;

			var catInfo = (CatalogUtils.CatalogInfo)null;

			// Each node type accepts only its own catalog object type. A node type not listed here
			// leaves typeMatches false and catInfo null, so nothing is deleted.
			switch (node.Type)
			{
				case CatalogNode.tType.Layout:
					typeMatches = (MultiTerm.Catalog.Interop.et_ObjectType.et_OT_Stylesheet == catObj.Type);
					catInfo = CatalogUtils.GetLayoutObjectInfo();
					break;

				case CatalogNode.tType.Filter:
					typeMatches = (MultiTerm.Catalog.Interop.et_ObjectType.et_OT_Filter == catObj.Type);
					catInfo = CatalogUtils.GetFilterObjectInfo();
					break;

				case CatalogNode.tType.InputModel:
					typeMatches = (MultiTerm.Catalog.Interop.et_ObjectType.et_OT_InputModel == catObj.Type);
					catInfo = CatalogUtils.GetInputModelObjectInfo();
					break;

				case CatalogNode.tType.Import:
					typeMatches = (MultiTerm.Catalog.Interop.et_ObjectType.et_OT_Import == catObj.Type);
					catInfo = CatalogUtils.GetImportObjectInfo();
					break;

				case CatalogNode.tType.Export:
					typeMatches = (MultiTerm.Catalog.Interop.et_ObjectType.et_OT_Export == catObj.Type);
					catInfo = CatalogUtils.GetExportObjectInfo();
					break;
			}

			bool ret = false;
			// Removal needs both a matching type and the object info, because catInfo.Name is used
			// in the confirmation text.
			if ((typeMatches) && (catInfo != null))
			{
				MultiTerm.TMO.Interop.ITermbase tb = node.Data.Termbase;
				// The prompt names the object kind, the termbase and the object, in that order, to
				// fill the resource format string.
				if (System.Windows.Forms.DialogResult.Yes == Desktop.Platform.Services.GlobalServices.MessageService.AskYesNoQuestion(null, string.Format(Core.Resources.ResourceLibrary.GetString("Ask_Delete_Objects"), catInfo.Name, tb.Name, catObj.Name)))
				{
					MultiTerm.Catalog.Interop.ICatalogObjects catObjs = node.GetCatalogObjects();
					// The object is removed by its ID from the node's catalog collection, not
					// through the termbase.
					catObjs.Remove(catObj.ID);

					ret = true;
				}
			}
			return ret;
		}
	}
}
