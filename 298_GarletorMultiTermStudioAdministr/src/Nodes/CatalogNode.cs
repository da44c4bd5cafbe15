using Garletor.MultiTerm.Catalog.Interop;

namespace Garletor.MultiTerm.Studio.Administrator.Nodes
{
	/// <summary>
	/// One kind of object of a termbase's catalog in the administrator tree: its layouts, filters, input models,
	/// import or export definitions.
	/// </summary>
	public class CatalogNode : BaseNode
	{
		/// <summary>The kinds of catalog object.</summary>
		public enum tType
		{
			Layout,
			Filter,
			InputModel,
			Import,
			Export
		}

		public CatalogNode(TermbaseData data, tType type) : base(data)
		{
			Type = type;
		}

		public tType Type { get; }

		public override string DisplayName
		{
			get
			{
				switch (Type)
				{
					case tType.Layout: return PluginResources.AdministratorTreeView_Layouts;
					case tType.Filter: return PluginResources.AdministratorTreeView_Filters;
					case tType.InputModel: return PluginResources.AdministratorTreeView_InputModels;
					case tType.Import: return PluginResources.AdministratorTreeView_Import;
					default: return PluginResources.AdministratorTreeView_Export;
				}
			}
		}

		/// <summary>The catalog's objects of the node's kind that the signed-in user sees.</summary>
		public ICatalogObjects GetCatalogObjects()
		{
			MTCatalog catalog = Data.Catalog;
			int userId = Data.UserId;
			switch (Type)
			{
				case tType.Layout: return catalog.GetStyleSheets(userId);
				case tType.Filter: return catalog.GetFilters(userId);
				case tType.InputModel: return catalog.GetInputModels(userId);
				case tType.Import: return catalog.GetImportDefinitions(userId);
				default: return catalog.GetExportDefinitions(userId);
			}
		}

		public override void NotifyHandler(INodeHandler handler)
		{
			handler.HandleNode(this);
		}
	}
}
