using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Garletor.MultiTerm.Convert.Api;
using Garletor.MultiTerm.Convert.Utility;
using Garletor.MultiTerm.Convert.Plugins;

namespace Garletor.MultiTerm.Convert.Wizard
{
	/// <summary>
	/// Wizard page to select the conversion plugin
	/// </summary>
	[Help(HelpId.conversionOptions, "MTConvertWizard_ConversionOptions")]
	internal class PluginsPage : WizardPage
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TreeNode toMtixNode;
		private System.Windows.Forms.TreeView treeView1;
		private System.Windows.Forms.Label pluginDescriptionLabel;
		private System.Windows.Forms.TreeNode fromMtixNode;

		/// <summary>
		/// Currently selected node in the tree
		/// </summary>
		TreeNode selectedNode;

		/// <summary>
		/// Conversion wizard object
		/// </summary>
		private ConversionWizard conversionWizard;


		/// <summary>
		/// Create an instance of the form, initialize components, set current culture, etc
		/// </summary>
		public PluginsPage() : base()
		{
			InitializeComponent();
			Localization.AddLocalizableForm(this);
		}

		/// <summary>
		/// Initialize the tree with the plugin nodes
		/// </summary>
		public override void Init()
		{
			base.Init ();
			InitPluginsTree();
		}

		/// <summary>
		/// Show the page of the wizard
		/// </summary>
		public override void OnShow()
		{
			base.OnShow ();
			// Reselects the plugin already stored in the definition, such as one from a loaded
			// session. Nodes are matched by reference on Tag. conversionWizard is assigned in
			// InitPluginsTree, so Init must have run.
			IPlugin plugin = conversionWizard.Definition.ConversionPlugin;
			if (plugin != null)
			{
				// Uses the same IMtiXToOther test as AddPluginToTree, so the search looks in the
				// group the node was added to.
				TreeNode node = IsMtiXToOtherPlugin(plugin) ? fromMtixNode : toMtixNode;
				for (int i = 0; i < node.Nodes.Count; i++)
				{
					// Setting SelectedNode raises AfterSelect, which moves the check icon and
					// updates the description.
					if (node.Nodes[i].Tag == plugin)
						treeView1.SelectedNode = node.Nodes[i];
				}
			}
		}

		/// <summary>
		/// Return to next page
		/// </summary>
		/// <returns></returns>
		public override bool OnNext()
		{
			// selectedNode is always a plugin node. It starts as the first to-MTI/X plugin and is
			// replaced only by nodes that have a parent.
			IPlugin selectedPlugin = (IPlugin)selectedNode.Tag;

			WizardPageCollection pages = null;
			// The interface is looked up by its full name, so renaming or moving it makes this
			// test fail. pages stays null for plugins without their own pages.
			if (selectedPlugin.GetType().GetInterface("Garletor.MultiTerm.Convert.Wizard.IWizardPagesHost") != null)
			{
				IWizardPagesHost pagesHostPlugin = (IWizardPagesHost)selectedPlugin;
				pages = pagesHostPlugin.Pages;
			}

            //if there are no plugin pages or plugin reference has changed, then we should insert pages
            if(conversionWizard.PluginPages == null || conversionWizard.Definition.ConversionPlugin != selectedPlugin)
			{
                // The plugin is stored before its pages are inserted. On the next visit with the
                // same plugin the check above is false, and the pages are not inserted again.
                conversionWizard.Definition.ConversionPlugin = (IConversionPlugin)selectedPlugin;
                conversionWizard.InsertPluginPages(pages);
            }
			return true;
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.pluginDescriptionLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Top;
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(7, 7);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(586, 17);
			this.label1.TabIndex = 0;
			this.label1.Text = "&Available conversion plugins:";
			// 
			// treeView1
			// 
			this.treeView1.Dock = System.Windows.Forms.DockStyle.Top;
			this.treeView1.ImageIndex = -1;
			this.treeView1.Location = new System.Drawing.Point(7, 24);
			this.treeView1.Name = "treeView1";
			this.treeView1.SelectedImageIndex = -1;
			this.treeView1.ShowLines = false;
			this.treeView1.ShowPlusMinus = false;
			this.treeView1.ShowRootLines = false;
			this.treeView1.Size = new System.Drawing.Size(586, 176);
			this.treeView1.TabIndex = 3;
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			// 
			// pluginDescriptionLabel
			// 
			this.pluginDescriptionLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pluginDescriptionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pluginDescriptionLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.pluginDescriptionLabel.Location = new System.Drawing.Point(7, 200);
			this.pluginDescriptionLabel.Name = "pluginDescriptionLabel";
			this.pluginDescriptionLabel.Size = new System.Drawing.Size(586, 78);
			this.pluginDescriptionLabel.TabIndex = 4;
			// 
			// PluginsPage
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pluginDescriptionLabel,
																		  this.treeView1,
																		  this.label1});
			this.DockPadding.All = 7;
			this.Name = "PluginsPage";
			this.Size = new System.Drawing.Size(600, 285);
			this.ResumeLayout(false);

		}
		#region Methods
		/// <summary>
		/// Initialize the plugins tree. Sets the properties of the tree control and add the nodes.
		/// </summary>
		private void InitPluginsTree()
		{
			ImageList il = GetImageList();
			// The trailing spaces widen the header label. Node bounds are measured with the tree's
			// font rather than the bold NodeFont set below, so without padding the bold text can
			// be cut off.
			toMtixNode = new TreeNode(Localization.GetString("conversionToMtix") + "                 ");
			fromMtixNode = new TreeNode(Localization.GetString("conversionFromMtix") + "                 ");

			this.conversionWizard = (ConversionWizard)WizardController;

			PluginCollection plugins = conversionWizard.Definition.ConversionPlugins;
			for (int i = 0; i < plugins.Count; i ++)
			{
				this.AddPluginToTree(plugins[i]);
			}

			//Select the default node
			selectedNode = toMtixNode.Nodes[0];
			// At least one plugin must fall in the to-MTI/X group, otherwise Nodes[0] above
			// throws.
			SelectTreeNode(true);

			treeView1.ImageList = il;
			treeView1.Font = new System.Drawing.Font("Tahoma", 10F);
			toMtixNode.NodeFont = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			fromMtixNode.NodeFont = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);

			// A group is shown only when it has plugins, so no empty header appears.
			if (toMtixNode.Nodes.Count > 0)
				treeView1.Nodes.Add(toMtixNode);
			if (fromMtixNode.Nodes.Count > 0)
				treeView1.Nodes.Add(fromMtixNode);
			treeView1.ExpandAll();
		}
		/// <summary>
		/// Load the images for the tree view
		/// </summary>
		/// <returns></returns>
		private ImageList GetImageList()
		{
			Bitmap balloonBitmap = General.GetBitmapFromResource("Garletor.MultiTerm.Convert.Api.Resource.icon_small.BMP");
			Bitmap checkedBitmap = General.GetBitmapFromResource("Garletor.MultiTerm.Convert.Api.Resource.Checked.bmp");
			Bitmap uncheckedBitmap = General.GetBitmapFromResource("Garletor.MultiTerm.Convert.Api.Resource.Unchecked.bmp");

			ImageList il = new ImageList();
			// Image order matters: 0 is the balloon, 1 is unchecked and 2 is checked.
			// AddPluginToTree and SelectTreeNode use these indexes.
			il.ImageSize = new System.Drawing.Size(15,15);
			il.Images.Add(balloonBitmap);
			il.Images.Add(uncheckedBitmap);
			il.Images.Add(checkedBitmap);
			return il;
		}

		/// <summary>
		/// Add the plugin to the mti/x or non mti/x tree nodes
		/// </summary>
		/// <param name="plugin"></param>
		private void AddPluginToTree(IPlugin plugin)
		{
			// Plugin nodes start with the unchecked image.
			TreeNode node = new TreeNode(plugin.Name, 1,1);
			node.Tag = plugin;
			if (this.IsMtiXToOtherPlugin(plugin))
				fromMtixNode.Nodes.Add(node);
			else
				toMtixNode.Nodes.Add(node);
		}
		#endregion

		#region Utilities

		/// <summary>
		/// Check if the plugin is able to convert from MTI/X to a different file format
		/// </summary>
		/// <param name="plugin">path of reference on the plugin</param>
		/// <returns>true is plugin converts from MTI/X, otherwise false</returns>
		private bool IsMtiXToOtherPlugin(IPlugin plugin)
		{
			// Plugins that do not implement IMtiXToOther are all listed under the to-MTI/X group.
			return plugin.GetType().GetInterface("Garletor.MultiTerm.Convert.Plugins.IMtiXToOther") != null;
		}
		/// <summary>
		/// Check if the plugin is able to convert from other formats to MTI/X.
		/// </summary>
		/// <param name="plugin">path of reference on the plugin</param>
		/// <returns>true is plugin converts to MTI/X, otherwise false</returns>
		private bool IsOtherToMtiXPlugin(IPlugin plugin)
		{
			return plugin.GetType().GetInterface("Garletor.MultiTerm.Convert.Plugins.IOtherToMtiX") != null;
		}
		#endregion

		#region [ Events ]
		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Group headers have no parent, so clicking one keeps the previously chosen plugin.
			if (e.Node.Parent != null)
			{
				// The old node's icon is cleared before switching, so only one node shows as
				// checked.
				SelectTreeNode(false);
				selectedNode = e.Node;
				SelectTreeNode(true);
			}
		}

		/// <summary>
		/// Select the specific node on the tree
		/// </summary>
		/// <param name="select">true if to select</param>
		private void SelectTreeNode(bool select)
		{
			selectedNode.ImageIndex = select ? 2 : 1;
			selectedNode.SelectedImageIndex = select ? 2 : 1;

			IPlugin plugin = (IPlugin)(selectedNode.Tag);
			//If the node has been selected add the description of the plugin and change icon.
			pluginDescriptionLabel.Text = plugin.Description;
		}

		private void propertiesButton_Click(object sender, System.EventArgs e)
		{
			IPlugin plugin = (IPlugin)(selectedNode.Tag);
			ISettingsDialogHost pluginSettings = (ISettingsDialogHost)((object)plugin);
			pluginSettings.ShowSettingsDialog();
		}

		#endregion
	}
}
