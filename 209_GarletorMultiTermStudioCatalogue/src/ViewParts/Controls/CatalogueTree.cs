/*
 * Shows one root node per termbase, each with category child nodes for definitions, layouts,
 * filters, input models and, when allowed, imports and exports. Only a root node's Tag holds the
 * access data for its termbase: the termbase, an open catalog connection and the connected user
 * id. Selecting any node copies its root's data into _Data, and RefreshSelection then fetches that
 * category's objects and passes them to the catalogue service. Init rebuilds the tree only when
 * the termbase set has changed. CatalogueService must be set before selection or SelectActive
 * runs, because both call into it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.Core.Resources;

using Garletor.MultiTerm.Catalog.Interop;
using Garletor.MultiTerm.TMO.Interop;
using Garletor.MultiTerm.Client.Connectors;
using Garletor.MultiTerm.Desktop.Common;

using Garletor.MultiTerm.Core.Common.Utilities;

namespace Garletor.MultiTerm.Studio.Catalogue.ViewParts.Controls
{
	public class CatalogueTree : UserControl
	{
		#region Fields

		/// <summary>
		/// Keyed by termbase Id for local termbases and by Id plus the server user name for remote
		/// ones, so one server termbase opened by two users gets two entries; AddTermbase and
		/// TermbasesDiffer build the key the same way.
		/// </summary>
		private readonly IDictionary<string, TermbaseStatus> _CurrentTermbases = new Dictionary<string, TermbaseStatus>();
		/// <summary>
		/// Values are indexes into imgSmall; TERMBASE maps to 6, and remote termbase roots use
		/// index 7, which is that value plus one.
		/// </summary>
		private Dictionary<tCatalogueObjectType, int> _TypeImageMap = new Dictionary<tCatalogueObjectType, int>();

		private ICatalogueService _CatalogueService = null;
		public ICatalogueService CatalogueService
		{
			// The right-click handler is attached only here, so right-clicks on the tree do
			// nothing until a service has been assigned.
			set
			{
				_CatalogueService = value;
				this.treeInventory.MouseDown += new MouseEventHandler(CatalogueTree_MouseDown);
			}
		}

		/// <summary>
		/// Stored in every node's Tag; Data is non-null only on root nodes, which is how
		/// AfterSelect tells a root from a category node.
		/// </summary>
		private struct ObjectInfo
		{
			public tCatalogueObjectType Type;
			public CatalogueAccessObjects Data;

			public ObjectInfo(tCatalogueObjectType type, CatalogueAccessObjects data)
			{
				this.Type = type;
				this.Data = data;
			}
		}

		private class CatalogueAccessObjects
		{
			public TermbaseStatus termbase { get; set; }
			public MTCatalog catalogue { get; set; }
			public int uid { get; set; }
		}

		/// <summary>
		/// Access data of the root above the last selected node; null before any selection and
		/// after Clear.
		/// </summary>
		private CatalogueAccessObjects _Data = null;

		#endregion Fields

		public delegate void RightClickHandler(tCatalogueObjectType type);
		public event RightClickHandler RightClick;

		#region Constructor

		public CatalogueTree()
		{
			this.InitializeComponent();

			this._TypeImageMap.Add(tCatalogueObjectType.DEFINITIONS, 0);
			this._TypeImageMap.Add(tCatalogueObjectType.EXPORTS, 1);
			this._TypeImageMap.Add(tCatalogueObjectType.FILTERS, 2);
			this._TypeImageMap.Add(tCatalogueObjectType.IMPORTS, 3);
			this._TypeImageMap.Add(tCatalogueObjectType.INPUTMODELS, 4);
			this._TypeImageMap.Add(tCatalogueObjectType.LAYOUTS, 5);
			this._TypeImageMap.Add(tCatalogueObjectType.TERMBASE, 6);
		}

		#endregion Constructor

		#region Public

		public void Clear()
		{
			this._CurrentTermbases.Clear();
			this.treeInventory.Nodes.Clear();
			this._Data = null;
		}

		/// <summary>
		/// Rebuilds everything when the list differs, and an empty list leaves the tree empty
		/// without calling SelectActive. The first termbase that fails to add stops the loop, and
		/// termbases without a connection are then removed from the service; the ones added so far
		/// are still shown and selected.
		/// </summary>
		public void Init(List<TermbaseStatus> termbases, ITermbaseService termbaseService)
		{
			if (this.TermbasesDiffer(termbases))
			{
				this._CurrentTermbases.Clear();
				this.treeInventory.Nodes.Clear();
				if (termbases.Count == 0)
				{
					return;
				}

				foreach (TermbaseStatus termbase in termbases)
				{
					if (!this.AddTermbase(termbase))
					{
						this.CleanTermbases(termbaseService);
						break;
					}
				}

				this.SelectActive();
			}
		}

		/// <summary>
		/// Entries are gathered first and removed in a second loop, so the collection being
		/// enumerated is not changed during the loop.
		/// </summary>
		private void CleanTermbases(ITermbaseService termbaseService)
		{
			var cleanUp = new List<TermbaseStatus>();
			foreach (var tb in termbaseService.Termbases)
			{
				if (!TermbaseUtilities.CheckTermbaseConnection(tb, false)) cleanUp.Add(tb);
			}
			foreach (var tb in cleanUp)
			{
				termbaseService.Termbases.Remove(tb);
			}
		}

		/// <summary>
		/// Returns true when the counts differ, any termbase has lost its connection, is read-only,
		/// is missing under its key or is not equal to the stored object, or has been renamed. For
		/// example, two connected, writable termbases stored under matching keys with unchanged
		/// names give false.
		/// </summary>
		private bool TermbasesDiffer(List<TermbaseStatus> termbases)
		{
			if (this._CurrentTermbases.Count != termbases.Count)
			{
				return true;
			}

			foreach (TermbaseStatus termbase in termbases)
			{
				if (!TermbaseUtilities.CheckTermbaseConnection(termbase, false))
				{
					return true;
				}

				//alway rebuild a read-only tb
				if (termbase.IsReadOnly)
				{
					return true;
				}

				string id = termbase.Id;
				if (!termbase.Information.Local)
				{
					id += termbase.Information.Connector.ServerInfo.User;
				}

				if (!this._CurrentTermbases.ContainsKey(id) || !(this._CurrentTermbases[id].Equals(termbase)))
				{
					return true;
				}

				// Syncing the stored name here means the rebuilt root node shows the new name.
				if (!termbase.Information.Name.Equals(termbase.Information.Termbase.Name))
				{
					termbase.Information.Name = termbase.Information.Termbase.Name;
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// With an empty tree, the service is told to show the TERMBASE type with no objects.
		/// Otherwise the first root whose termbase is active is chosen, and the first root is used
		/// when none is active.
		/// </summary>
		public void SelectActive()
		{
			if (this.treeInventory.Nodes.Count == 0)
			{
				this._CatalogueService.SelectType(tCatalogueObjectType.TERMBASE, null, null);
				return;
			}

			// find the active termbase
			int currentType = 0;
			for(int i=0;i<this.treeInventory.Nodes.Count;i++)
			{
				ObjectInfo info = (ObjectInfo)this.treeInventory.Nodes[i].Tag;
				CatalogueAccessObjects obj = info.Data;
				if (obj.termbase.Information.Active)
				{
					currentType = i;
					break;
				}
			}

			TreeNode N = this.treeInventory.SelectedNode;
			TreeNode R = null;

			// Keeps the current selection if it is the chosen root or one of its direct children.
			// For example, a selected Filters node under an active root 1 stays selected, while a
			// node under root 0 is replaced by root 1.
			while(N != null)
			{
				if (N == this.treeInventory.Nodes[currentType] || N.Parent == this.treeInventory.Nodes[currentType])
				{
					R = N;
					break;
				}
				N = N.Parent;
			}

			if (R == null)
			{
				R = this.treeInventory.Nodes[currentType];
			}

			// Clearing the selection first makes the TreeView raise AfterSelect even when R is
			// already selected, so RefreshSelection runs again.
			this.treeInventory.SelectedNode = null;
			this.treeInventory.SelectedNode = R;
			this.treeInventory.Focus();
		}

		#endregion Public

		#region Private

		/// <summary>
		/// Returns false when the connection check fails or any step throws; exceptions are shown
		/// to the user. The user id is read through reflection from the connector's
		/// TerminologyConnector property, so if that property is absent the exception lands in the
		/// catch.
		/// </summary>
		private bool AddTermbase(TermbaseStatus termbase)
		{
			if (!TermbaseUtilities.CheckTermbaseConnection(termbase, true))
			{
				return false;
			}

			CatalogueAccessObjects visitor = new CatalogueAccessObjects();
			try
			{
				object conn = termbase.Termbase._TermbaseConnector;
				var prop = conn.GetType().GetProperty("TerminologyConnector");
				var tc = (ITerminologyConnector)prop.GetValue(conn, null);

				visitor.uid = tc.Server.GetConnectedUserId();

				visitor.termbase = termbase;
				visitor.catalogue = new MTCatalogClass();
				visitor.catalogue.InitConnection(termbase.Termbase._TermbaseConnector, termbase.Termbase._TermbaseAPIName);
				this.AddTermbaseToTree(termbase.Information.Name, termbase, visitor);

				// The key here must match the key TermbasesDiffer builds, or every later Init
				// would rebuild the tree.
				if (termbase.Information.Local)
				{
					this._CurrentTermbases.Add(termbase.Id, termbase);
				}
				else
				{
					this._CurrentTermbases.Add(termbase.Id + termbase.Information.Connector.ServerInfo.User, termbase);
				}

				return true;
			}
			catch (Exception e)
			{
				Desktop.Platform.Services.GlobalServices.MessageService.ShowError(e);
				return false;
			}
		}

		private void CatalogueTree_Resize(object sender, EventArgs e)
		{
			this.treeInventory.Width = this.Width;
			this.treeInventory.Height = this.Height;
		}

		/// <summary>
		/// The root node's key is the display name plus "Termbase". Category children are added in
		/// a fixed order, and the import and export nodes only when the termbase status allows
		/// them.
		/// </summary>
		private void AddTermbaseToTree(string termbase, TermbaseStatus status, CatalogueAccessObjects objs)
		{
			TreeNode root = this.treeInventory.Nodes.Add(termbase + "Termbase", termbase, this._TypeImageMap[tCatalogueObjectType.TERMBASE]);

			if (!status.Information.Local)
			{
				root.ImageIndex = this._TypeImageMap[tCatalogueObjectType.TERMBASE] + 1;
				root.SelectedImageIndex = this._TypeImageMap[tCatalogueObjectType.TERMBASE] + 1;
			}
			else
			{
				root.SelectedImageIndex = this._TypeImageMap[tCatalogueObjectType.TERMBASE];
			}
			
			// Roots are drawn gray and italic to set them apart from the category nodes.
			root.ForeColor = Color.Gray;
			root.Tag = new ObjectInfo(tCatalogueObjectType.TERMBASE, objs);

			Font f = new Font(this.treeInventory.Font, FontStyle.Italic);
			root.NodeFont = f;

			this.AddNode(root, PluginResources.CatalogueTreeView_Definition, this._TypeImageMap[tCatalogueObjectType.DEFINITIONS], tCatalogueObjectType.DEFINITIONS);
			this.AddNode(root, PluginResources.CatalogueTreeView_Layouts, this._TypeImageMap[tCatalogueObjectType.LAYOUTS], tCatalogueObjectType.LAYOUTS);
			this.AddNode(root, PluginResources.CatalogueTreeView_Filters, this._TypeImageMap[tCatalogueObjectType.FILTERS], tCatalogueObjectType.FILTERS);
			this.AddNode(root, PluginResources.CatalogueTreeView_InputModels, this._TypeImageMap[tCatalogueObjectType.INPUTMODELS], tCatalogueObjectType.INPUTMODELS);
			if (status.CanImport)
			{
				this.AddNode(root, PluginResources.CatalogueTreeView_Import, this._TypeImageMap[tCatalogueObjectType.IMPORTS], tCatalogueObjectType.IMPORTS);
			}
			if (status.CanExport)
			{
				this.AddNode(root, PluginResources.CatalogueTreeView_Export, this._TypeImageMap[tCatalogueObjectType.EXPORTS], tCatalogueObjectType.EXPORTS);
			}
			this.treeInventory.ExpandAll();
		}

		/// <summary>
		/// Category nodes carry null Data and depend on their root for termbase access.
		/// </summary>
		private void AddNode(TreeNode root, string name, int image, tCatalogueObjectType type)
		{
			TreeNode node = new TreeNode(name, image, image);
			node.Tag = new ObjectInfo(type, null);
			root.Nodes.Add(node);
		}

		#endregion Private

		#region Event(s)

		/// <summary>
		/// Returns without notifying the service when nothing is selected or the connection check
		/// fails. The catalog lists are queried for the connected user id. DEFINITIONS and TERMBASE
		/// pass the termbase object itself, and any other type passes null objects.
		/// </summary>
		public void RefreshSelection(tCatalogueObjectType type)
		{
			if (this._Data == null)
			{
				return;
			}
			
			if (!TermbaseUtilities.CheckTermbaseConnection(this._Data.termbase, true))
			{
				return;
			}

			object objects = null;
			MTCatalog catalog = this._Data.catalogue;

			switch (type)
			{
				case tCatalogueObjectType.FILTERS:
					objects = catalog.GetFilters(this._Data.uid);
					break;
				case tCatalogueObjectType.LAYOUTS:
					objects = catalog.GetStyleSheets(this._Data.uid);
					break;
				case tCatalogueObjectType.INPUTMODELS:
					objects = catalog.GetInputModels(this._Data.uid);
					break;
				case tCatalogueObjectType.EXPORTS:
					objects = catalog.GetExportDefinitions(this._Data.uid);
					break;
				case tCatalogueObjectType.IMPORTS:
					objects = catalog.GetImportDefinitions(this._Data.uid);
					break;
				case tCatalogueObjectType.DEFINITIONS:
					objects = this._Data.termbase.Termbase;
					break;
				case tCatalogueObjectType.TERMBASE:
					objects = this._Data.termbase.Termbase;
					break;
				default:
					break;
			}

			this._CatalogueService.SelectType(type, objects, this._Data.termbase);
		}

		/// <summary>
		/// Data is null on category nodes, so their parent root supplies the access data, while the
		/// type still comes from the clicked node.
		/// </summary>
		private void treeInventory_AfterSelect(object sender, TreeViewEventArgs e)
		{
			TreeNode parent = e.Node;// get the actual object, does not work for root item
			ObjectInfo info = (ObjectInfo)e.Node.Tag;
			if (((ObjectInfo)parent.Tag).Data == null)
			{
				parent = e.Node.Parent; // need the root item
			}
			ObjectInfo data = (ObjectInfo)parent.Tag;
			this._Data = data.Data;// get the data

			this.RefreshSelection(info.Type);
		}

		/// <summary>
		/// A right-click on empty space reports TERMBASE and leaves the selection unchanged.
		/// Selecting the clicked node raises AfterSelect before RightClick fires, so listeners see
		/// refreshed data.
		/// </summary>
		private void CatalogueTree_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				TreeNode node = this.treeInventory.GetNodeAt(e.X, e.Y);
				tCatalogueObjectType type = tCatalogueObjectType.TERMBASE;

				if (node != null)
				{
					type = ((ObjectInfo)node.Tag).Type;
				}

				if (node != null)
				{
					this.treeInventory.SelectedNode = node;
				}

				if (this.RightClick != null)
				{
					this.RightClick(type);
				}
			}
		}

		private void CatalogueTree_Load(object sender, EventArgs e)
		{

		}

		#endregion Event(s)

		#region Code generated by the Windows Forms designer

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CatalogueTree));
            this.imgSmall = new System.Windows.Forms.ImageList(this.components);
            this.treeInventory = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // imgSmall
            // 
            this.imgSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgSmall.ImageStream")));
            this.imgSmall.TransparentColor = System.Drawing.Color.Transparent;
            this.imgSmall.Images.SetKeyName(0, "definition.png");
            this.imgSmall.Images.SetKeyName(1, "export.ico");
            this.imgSmall.Images.SetKeyName(2, "filter.png");
            this.imgSmall.Images.SetKeyName(3, "import.ico");
            this.imgSmall.Images.SetKeyName(4, "inputmodel.png");
            this.imgSmall.Images.SetKeyName(5, "layout.png");
            this.imgSmall.Images.SetKeyName(6, "termbase.ico");
            this.imgSmall.Images.SetKeyName(7, "termbase_network.ico");
            // 
            // treeInventory
            // 
            this.treeInventory.HideSelection = false;
            resources.ApplyResources(this.treeInventory, "treeInventory");
            this.treeInventory.ImageList = this.imgSmall;
            this.treeInventory.ItemHeight = DpiAwareUtil.AdjustHeightForCurrentDpi(17);
            this.treeInventory.Name = "treeInventory";
            this.treeInventory.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeInventory_AfterSelect);
            // 
            // CatalogueTree
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeInventory);
            this.Name = "CatalogueTree";
            this.Load += new System.EventHandler(this.CatalogueTree_Load);
            this.Resize += new System.EventHandler(this.CatalogueTree_Resize);
            this.ResumeLayout(false);

		}

        private System.Windows.Forms.ImageList imgSmall;
        private System.Windows.Forms.TreeView treeInventory;
		#endregion
	}
}
