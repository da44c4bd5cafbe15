/*
 * Updates a layout catalog object in a termbase; only a Layout node paired with an OT_LAYOUT
 * object is handled, and any other pairing returns false.
 */
using System;
using Garletor.MultiTerm.Catalog.Interop;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Studio.Administrator.Nodes;
using Garletor.MultiTerm.TMO.Interop;

namespace Garletor.MultiTerm.Studio.Administrator.Jobs
{
	internal class UpdateCatalog
	{
		public static bool Update(CatalogNode node, ICatalogObject catObj)
		{
			if (node == null || node.Data == null || catObj == null) return false;

			bool updated = false;

			if (CatalogNode.tType.Layout == node.Type &&
				et_ObjectType.OT_LAYOUT == catObj.Type)
			{
				ITermbase termbase = node.Data.Termbase;

				LayoutDefinition layout = ((ILayoutDefinitions)termbase.LayoutDefinitions)[catObj.Name];

				string tempXML = "";
				// For a system object the XML passed to Update is fetched from the server's
				// resources by the layout's name; otherwise the initial empty string is passed.
				if (layout.IsSytemObject)
				{
					tempXML = node.Data.Connector.Server.GetXmlFromResources(layout.Name);
				}

				layout.Update(tempXML);

				GlobalServices.MessageService.ShowInformation(PluginResources.Administrator_Update_Done);

				updated = true;
			}

			return updated;
		}
	}
}
