using System;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Studio.Administrator.Nodes;
using Garletor.MultiTerm.StyleSheet.Interop;

namespace Garletor.MultiTerm.Studio.Administrator.Jobs
{
	/// <summary>
	/// Starts editing of a termbase definition.
	/// </summary>
	internal class EditDefinition
	{
		/// <summary>
		/// Edits the definition of a termbase. After the definition has been changed, the layouts are updated.
		/// </summary>
		/// <param name="node">The node that contains the termbase.</param>
		/// <returns>True if the definition has changed, otherwise false.</returns>
		public static bool Edit(DefinitionNode node)
		{
			if ((null == node) || (null == node.Data))
				return false;

			bool ret = false;
			try
			{
				MultiTerm.TMO.Interop.TermbaseDefinition def= node.Data.Termbase.Definition;
				// The layouts are refreshed only if the wizard returns without throwing. A failure
				// in either step shows the error and gives false.
				def.StartWizard();

				UpdateAllLayouts(node.Data);

				ret = true;
			}
			catch (Exception ex)
			{
				GlobalServices.MessageService.ShowError(ex);
			}
			return ret;
		}

		/// <summary>
		/// Updates all layouts that are in the provided termbase.
		/// </summary>
		/// <param name="data">Termbase data.</param>
		private static void UpdateAllLayouts(TermbaseData data)
		{
			// All style sheets are taken from the full catalog, so every stored layout is updated.
			MultiTerm.Catalog.Interop.ICatalogAccess cat = data.Catalog.GetFullCatalog(-1);

			// It is enough to get all style sheet objects,
			// since there are layouts only.
			MultiTerm.Catalog.Interop.ICatalogObjects layouts = cat.GetAllStyleSheets();

			for (int i = 0, n = layouts.Count; i < n; i++)
			{
				MultiTerm.Catalog.Interop.ICatalogObject layout = layouts.GetAt(i);
				UpdateLayout(data, layout);
			}
		}

		/// <summary>
		/// Updates provided layout.
		/// </summary>
		/// <param name="data">Termbase data.</param>
		/// <param name="layout">Layout object.</param>
		private static void UpdateLayout(TermbaseData data, MultiTerm.Catalog.Interop.ICatalogObject layout)
		{
			try
			{
				string layoutXml = "";

				// For system layouts the XML comes from the server resources first. The stored
				// XMLDescription is used when that is empty or the layout is not a system one.
				if (layout.IsSystemObject != 0)
				{
					layoutXml = data.Connector.Server.GetXmlFromResources(layout.Name);
				}

				if (layoutXml.Length == 0)
					layoutXml = layout.XMLDescription;
				
				MultiTerm.TMO.Interop.ITermbase tb = data.Termbase;
				
				MultiTerm.StyleSheet.Interop.IMtCommonAccess layoutAccess = new MultiTerm.StyleSheet.Interop.MtStyleSheetClass();

				// Update-only processing rebuilds the layout against the changed definition.
				layoutAccess.InitConnection(tb._TermbaseConnector, tb._TermbaseAPIName, MultiTerm.StyleSheet.Interop.et_Processing.et_P_UpdateOnly);
				layoutAccess.SetDefinitionName(layout.Name);
				layoutAccess.SetDescription(layout.Description);
				if (layoutXml.Length > 0)
				{
					// InitObject is skipped when no XML is available, so the update starts from
					// the name and description alone.
					layoutAccess.InitObject(layoutXml);
				}
				
				// The stored XML is replaced only when the update reports success. Exceptions are
				// shown per layout, so one failing layout does not stop the loop.
				if (layoutAccess.UpdateAndIsSuccess())
				{
					layoutXml = layoutAccess.GetObject();
					layout.XMLDescription = layoutXml;
				}
			}
			catch (Exception ex)
			{
				GlobalServices.MessageService.ShowError(ex);
			}
		}
	}
}
