using target = Garletor.MultiTerm.Studio.Common;

namespace Garletor.MultiTerm.Studio.Administrator.Nodes
{
	using MultiTerm = Garletor.MultiTerm.Catalog.Interop;

	/// <summary>
	/// Implementation of the BaseNode class representing a node in
	/// the Administrator User Interface treeview.
	/// </summary>
	public class PublicObjectsNode : BaseNode, ICatalogOwner
	{
		/// <summary>
		/// Nested class providing MultiTerm termbase information for
		/// this node.
		/// </summary>
		public class Info
		{
			/// <summary>
			/// Provides the node display name in the Administrator User
			/// InterfaceTreeview.
			/// </summary>
			public static string DisplayName
			{
				get { return PluginResources.AdministratorTreeView_PublicObjects; }
			}
			/// <summary>
			/// Gets the MultiTerm catalog base directory of this node.
			/// </summary>
			public static MultiTerm.CatalogBaseDirectories XmlPath
			{
				// Public objects are read from the global catalog folder, not a per-user one, and
				// every Get method below uses this path.
				get { return MultiTerm.CatalogBaseDirectories.ecbdGlobalFolder; }
			}
			/// <summary>
			/// Gets the MultiTerm catalog owner type of this node.
			/// </summary>
			public static MultiTerm.EnumOwnerType OwnerType
			{
				get { return MultiTerm.EnumOwnerType.eotPublic; }
			}
			/// <summary>
			/// Gets the MultiTerm XML role ID.
			/// </summary>
			public static long RoleId
			{
				// Public objects belong to no single role, so every catalog lookup from this node
				// passes -1 as the role.
				get { return -1; }
			}
		}
			
		/// <summary>
		/// Construct a PublicObjectsNode.
		/// </summary>
		/// <param name="data">MultiTerm termbase database</param>
		public PublicObjectsNode( TermbaseData data ) : base( data )
		{
		}

		/// <summary>
		/// Override BaseNode.DisplayName property to specify a node
		/// name in the Administrator User Interface TreeView.
		/// </summary>
		public override string DisplayName
		{
			get
			{
				return Info.DisplayName;
			}
		}
		/// <summary>
		/// Override BaseNode,NotifyHandler method to support
		/// Administrator User Interface TreeView context
		/// sensitive menus.
		/// </summary>
		/// <param name="handler">Handler notified of this node</param>
		public override void NotifyHandler(INodeHandler handler)
		{
			// Passing this lets the handler choose its PublicObjectsNode overload for context
			// menus.
			handler.HandleNode(this);
		}
		/// <summary>
		/// Gets the catalog base directory of this node.
		/// The ICatalogOwner interface allows for the
		/// node to respond to named object events such
		/// as delete, rename, paste, etc.
		/// </summary>
		public MultiTerm.CatalogBaseDirectories XmlPath
		{
			// These ICatalogOwner members only forward to Info, so the static values and the
			// instance values cannot drift apart.
			get { return Info.XmlPath; }
		}
		/// <summary>
		/// Gets the MultiTerm catalog owner type for this
		/// node. The ICatalogOwner interface allows for
		/// this node to respond to events.
		/// </summary>
		public MultiTerm.EnumOwnerType OwnerType
		{
			get { return Info.OwnerType; }
		}
		/// <summary>
		/// Gets the MultiTerm XML role Id.
		/// The ICatalogOwner interface allows for
		/// this node to respond to events.
		/// </summary>
		public long RoleId
		{
			get { return Info.RoleId; }
		}
		/// <summary>
		/// Gets the list of Public user Layouts for this node.
		/// </summary>
		public MultiTerm.ICatalogObjects GetLayouts()
		{
			// A node built without termbase data yields null rather than an empty collection, so
			// callers must check for null.
			if ( this.Data == null )
			{
				return null;
			}

			// The same folder and role pair is used by all five lookups; changing Info changes
			// what every list shows.
			return this.Data.GetLayouts( Info.XmlPath, Info.RoleId );
		}
		/// <summary>
		/// Gets the list of Public user Filters for this node.
		/// </summary>
		public MultiTerm.ICatalogObjects GetFilters()
		{
			if ( this.Data == null )
			{
				return null;
			}

			return this.Data.GetFilters( Info.XmlPath, Info.RoleId );
		}
		/// <summary>
		/// Gets the list of Public user InputModels for this node.
		/// </summary>
		public MultiTerm.ICatalogObjects GetInputModels()
		{
			if ( this.Data == null )
			{
				return null;
			}

			return this.Data.GetInputModels( Info.XmlPath, Info.RoleId );
		}
		/// <summary>
		/// Gets the list of Public user ImportDefinitions for this node.
		/// </summary>
		public MultiTerm.ICatalogObjects GetImportDefinitions()
		{
			if ( this.Data == null )
			{
				return null;
			}
			// Like the other lookups, this returns null when there is no data and otherwise asks
			// the data object with the shared folder and role.
			return this.Data.GetImportDefinitions( Info.XmlPath, Info.RoleId );
		}
		/// <summary>
		/// Gets the list of Public user ExportDefinitions for this node.
		/// </summary>
		public MultiTerm.ICatalogObjects GetExportDefinitions()
		{
			if ( this.Data == null )
			{
				return null;
			}
			return this.Data.GetExportDefinitions( Info.XmlPath, Info.RoleId );
		}
	}
}
