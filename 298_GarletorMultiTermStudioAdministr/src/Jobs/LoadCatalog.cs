/*
 * Imports a catalog object from a file into the termbase behind a catalog node, with one path each
 * for layout, filter, input model, import and export nodes. Load switches on the node's type and
 * hands off to the matching method. Each method shows a load dialog set up from that type's
 * catalog info and asks the termbase's matching definitions collection whether the chosen file is
 * usable. It then either shows a message, or reads the file's XML, adds it to the node through
 * CatalogUtils and refreshes that collection. The five methods differ only in the info getter, the
 * definitions collection and the object type constant.
 */
using System;
using System.Windows.Forms;
using Garletor.MultiTerm.Catalog.Interop;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Studio.Administrator.Nodes;
using Garletor.MultiTerm.TMO.Interop;
using CatalogNode = Garletor.MultiTerm.Studio.Administrator.Nodes.CatalogNode;

namespace Garletor.MultiTerm.Studio.Administrator.Jobs
{
	internal class LoadCatalog
	{
		/// <summary>
		/// Returns true only when the chosen file was added; a null node or null node data returns
		/// false before any dialog opens.
		/// </summary>
		public static bool Load(CatalogNode node)
		{
			if (node == null || node.Data == null) return false;

			bool loaded = false;

			// A node type outside the five listed cases leaves loaded false, so no dialog is shown
			// and nothing is added.
			switch (node.Type)
			{
				case CatalogNode.tType.Layout: loaded = LoadLayoutObject(node); break;
				case CatalogNode.tType.Filter: loaded = LoadFilterObject(node); break;
				case CatalogNode.tType.InputModel: loaded = LoadInputModelObject(node); break;
				case CatalogNode.tType.Import: loaded = LoadImportObject(node); break;
				case CatalogNode.tType.Export: loaded = LoadExportObject(node); break;
			}

			return loaded;
		}

		private static bool LoadLayoutObject(CatalogNode node)
		{
			bool loaded = false;

			// The info's Id, Extension and Name set up the dialog so the user picks a file of the
			// layout kind.
			CatalogUtils.CatalogInfo object_info = CatalogUtils.GetLayoutObjectInfo();

			LoadObjectDialog dlg = 
				new LoadObjectDialog(object_info.Id, object_info.Extension, object_info.Name);

			// Cancelling the dialog skips all termbase work and the method returns false.
			if (DialogResult.OK == dlg.ShowDialog())
			{
				bool created_with_newer_version;

				ITermbase termbase = node.Data.Termbase;

				// The usability check runs on the file path before anything is read, and its out
				// flag tells why an unusable file failed.
				mtObjectUsability mto_useability =
					termbase.LayoutDefinitions.CheckObjectUsabilityEx(dlg.ObjectLocation, out created_with_newer_version);

				// Only mtOUNotUsable blocks the load; every other usability value falls through to
				// the add branch.
				if (mtObjectUsability.mtOUNotUsable == mto_useability)
				{
					// The newer-version flag picks between two messages; in both cases nothing is
					// added and false is returned.
					if (created_with_newer_version)
					{
						GlobalServices.MessageService.ShowInformation(Core.Resources.ResourceLibrary.GetString("Catalog_Object_Created_With_Newer_Version"));
					}
					else
					{
						GlobalServices.MessageService.ShowInformation(Core.Resources.ResourceLibrary.GetString("Catalog_Object_Is_Unuseable"));
					}
				}
				else
				{
					// The XML is read with the same object type that is passed to AddObject next,
					// so the two must be kept in step.
					string catalogObjectXml = CatalogUtils.LoadXmlFromFile(dlg.ObjectLocation, et_ObjectType.OT_LAYOUT);

					// The name and description come from what the user entered in the dialog, not
					// from the file.
					CatalogUtils.AddObject(node, et_ObjectType.OT_LAYOUT, dlg.ObjectName, catalogObjectXml, dlg.Description);

					// The layout collection is refreshed after the add so that it is reread with
					// the new object included.
					termbase.LayoutDefinitions.Refresh();

					loaded = true;
				}
			}

			return loaded;
		}

		/// <summary>
		/// Same steps as LoadLayoutObject, but with filter catalog info, the termbase's
		/// FilterDefinitions and OT_FILTER.
		/// </summary>
		private static bool LoadFilterObject(CatalogNode node)
		{
			bool loaded = false;

			CatalogUtils.CatalogInfo object_info = CatalogUtils.GetFilterObjectInfo();

			LoadObjectDialog dlg = 
				new LoadObjectDialog(object_info.Id, object_info.Extension, object_info.Name);

			if (DialogResult.OK == dlg.ShowDialog())
			{
				bool created_with_newer_version;

				ITermbase termbase = node.Data.Termbase;

				mtObjectUsability mto_useability =
					termbase.FilterDefinitions.CheckObjectUsabilityEx(dlg.ObjectLocation, out created_with_newer_version);

				if (mtObjectUsability.mtOUNotUsable == mto_useability)
				{
					if (created_with_newer_version)
					{
						GlobalServices.MessageService.ShowInformation(Core.Resources.ResourceLibrary.GetString("Catalog_Object_Created_With_Newer_Version"));
					}
					else
					{
						GlobalServices.MessageService.ShowInformation(Core.Resources.ResourceLibrary.GetString("Catalog_Object_Is_Unuseable"));
					}
				}
				else
				{
					string catalogObjectXml = CatalogUtils.LoadXmlFromFile(dlg.ObjectLocation, et_ObjectType.OT_FILTER);

					CatalogUtils.AddObject(node, et_ObjectType.OT_FILTER, dlg.ObjectName, catalogObjectXml, dlg.Description);

					termbase.FilterDefinitions.Refresh();

					loaded = true;
				}
			}

			return loaded;
		}

		/// <summary>
		/// Same steps as LoadLayoutObject, with input model catalog info, InputModelDefinitions and
		/// OT_INPUT_MODEL.
		/// </summary>
		private static bool LoadInputModelObject(CatalogNode node)
		{
			bool loaded = false;

			CatalogUtils.CatalogInfo object_info = CatalogUtils.GetInputModelObjectInfo();

			LoadObjectDialog dlg = 
				new LoadObjectDialog(object_info.Id, object_info.Extension, object_info.Name);

			if (DialogResult.OK == dlg.ShowDialog())
			{
				bool created_with_newer_version;

				ITermbase termbase = node.Data.Termbase;

				mtObjectUsability mto_useability =
					termbase.InputModelDefinitions.CheckObjectUsabilityEx(dlg.ObjectLocation, out created_with_newer_version);

				if (mtObjectUsability.mtOUNotUsable == mto_useability)
				{
					if (created_with_newer_version)
					{
						GlobalServices.MessageService.ShowInformation(Core.Resources.ResourceLibrary.GetString("Catalog_Object_Created_With_Newer_Version"));
					}
					else
					{
						GlobalServices.MessageService.ShowInformation(Core.Resources.ResourceLibrary.GetString("Catalog_Object_Is_Unuseable"));
					}
				}
				else
				{
					string catalogObjectXml = CatalogUtils.LoadXmlFromFile(dlg.ObjectLocation, et_ObjectType.OT_INPUT_MODEL);

					CatalogUtils.AddObject(node, et_ObjectType.OT_INPUT_MODEL, dlg.ObjectName, catalogObjectXml, dlg.Description);

					termbase.InputModelDefinitions.Refresh();

					loaded = true;
				}
			}

			return loaded;
		}

		/// <summary>
		/// Same steps as LoadLayoutObject, with import catalog info, ImportDefinitions and
		/// OT_IMPORT.
		/// </summary>
		private static bool LoadImportObject(CatalogNode node)
		{
			bool loaded = false;

			CatalogUtils.CatalogInfo object_info = CatalogUtils.GetImportObjectInfo();

			LoadObjectDialog dlg = 
				new LoadObjectDialog(object_info.Id, object_info.Extension, object_info.Name);

			if (DialogResult.OK == dlg.ShowDialog())
			{
				bool created_with_newer_version;

				ITermbase termbase = node.Data.Termbase;

				mtObjectUsability mto_useability =
					termbase.ImportDefinitions.CheckObjectUsabilityEx(dlg.ObjectLocation, out created_with_newer_version);

				if (mtObjectUsability.mtOUNotUsable == mto_useability)
				{
					if (created_with_newer_version)
					{
						GlobalServices.MessageService.ShowInformation(Core.Resources.ResourceLibrary.GetString("Catalog_Object_Created_With_Newer_Version"));
					}
					else
					{
						GlobalServices.MessageService.ShowInformation(Core.Resources.ResourceLibrary.GetString("Catalog_Object_Is_Unuseable"));
					}
				}
				else
				{
					string catalogObjectXml = CatalogUtils.LoadXmlFromFile(dlg.ObjectLocation, et_ObjectType.OT_IMPORT);

					CatalogUtils.AddObject(node, et_ObjectType.OT_IMPORT, dlg.ObjectName, catalogObjectXml, dlg.Description);

					termbase.ImportDefinitions.Refresh();

					loaded = true;
				}
			}

			return loaded;
		}

		/// <summary>
		/// Same steps as LoadLayoutObject, with export catalog info, ExportDefinitions and
		/// OT_EXPORT.
		/// </summary>
		private static bool LoadExportObject(CatalogNode node)
		{
			bool loaded = false;

			CatalogUtils.CatalogInfo object_info = CatalogUtils.GetExportObjectInfo();

			LoadObjectDialog dlg = 
				new LoadObjectDialog(object_info.Id, object_info.Extension, object_info.Name);

			if (DialogResult.OK == dlg.ShowDialog())
			{
				bool created_with_newer_version;

				ITermbase termbase = node.Data.Termbase;

				mtObjectUsability mto_useability =
					termbase.ExportDefinitions.CheckObjectUsabilityEx(dlg.ObjectLocation, out created_with_newer_version);

				if (mtObjectUsability.mtOUNotUsable == mto_useability)
				{
					if (created_with_newer_version)
					{
						GlobalServices.MessageService.ShowInformation(Core.Resources.ResourceLibrary.GetString("Catalog_Object_Created_With_Newer_Version"));
					}
					else
					{
						GlobalServices.MessageService.ShowInformation(Core.Resources.ResourceLibrary.GetString("Catalog_Object_Is_Unuseable"));
					}
				}
				else
				{
					string catalogObjectXml = CatalogUtils.LoadXmlFromFile(dlg.ObjectLocation, et_ObjectType.OT_EXPORT);

					CatalogUtils.AddObject(node, et_ObjectType.OT_EXPORT, dlg.ObjectName, catalogObjectXml, dlg.Description);

					termbase.ExportDefinitions.Refresh();

					loaded = true;
				}
			}

			return loaded;
		}
	}
}
