/*
 * Shows registered plugins that have at least one extension as checkbox nodes. By default it lists
 * only non-system plugins, sorted; with the system checkbox ticked, it places them under a custom
 * group and a system group. Each check mirrors the plugin's current Enabled state, and the
 * BeforeCheck handler and a draw filter both consult CanEnable and CanDisable, so disallowed
 * toggles are refused and their boxes are drawn disabled. Pressing OK calls SetEnabled only for
 * plugins whose check differs from their state, and toggling the system checkbox rebuilds the
 * tree.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Garletor.Core.PluginFramework;
using Garletor.MultiTerm.Desktop.Common;
using Garletor.MultiTerm.Desktop.Platform.InternalUI;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
	public partial class PluginsDialog : Form, IPluginsDialog
	{
		/// <summary>
		/// True after OK when at least one SetEnabled call returned false; it is reset at the start
		/// of each OK.
		/// </summary>
		private bool _requiresRestart;
		public PluginsDialog()
		{
			InitializeComponent();

			_pictureBox.Image = IconUtil.IconToBitmap(ImageResources.Plugins, 32, 32);
			// Both the 32-pixel header image and the shared 16-pixel node bitmap are freed when
			// the form is disposed.
			Disposed += PluginsDialog_Disposed;

			_tree.DrawFilter = new DisabledCheckBoxDrawFilter();
		}

		void PluginsDialog_Disposed(object sender, EventArgs e)
		{
			var image = _pictureBox.Image;
			_pictureBox.Image = null;
			image?.Dispose();
			// One bitmap instance is shared by every group and plugin node.
			pluginBitmap.Dispose();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			LoadPlugins();

			_tree.Override.Sort = SortType.Ascending;

			// The handler is attached only after the first load, so check states assigned while
			// building the initial nodes do not pass through it.
			_tree.BeforeCheck += _tree_BeforeCheck;
		}

		private void LoadPlugins()
		{
			_tree.Nodes.Clear();
			
			if (_showSystemPluginsCheckBox.Checked)
			{
				// Top-level sorting is off so the custom group stays first and the system group
				// second, which is the order the OK handler indexes.
				_tree.Override.Sort = SortType.None;

				var customPluginNode = new UltraTreeNode();
				customPluginNode.Text = StringResources.PluginsDialog_CustomPluginsNode;
				customPluginNode.LeftImages.Add(pluginBitmap);
				customPluginNode.Override.Sort = SortType.Ascending;
				_tree.Nodes.Add(customPluginNode);
				CreatePluginTreeNodes(customPluginNode.Nodes, plugin=>Array.IndexOf(StudioPlatform.Studio.SystemPluginIds, plugin.Id) == -1 && plugin.Extensions.Count > 0);

				var systemPluginNode = new UltraTreeNode();
				systemPluginNode.Text = StringResources.PluginsDialog_SystemPluginsNode;
				systemPluginNode.LeftImages.Add(pluginBitmap);
				systemPluginNode.Override.Sort = SortType.Ascending;
				_tree.Nodes.Add(systemPluginNode);
				CreatePluginTreeNodes(systemPluginNode.Nodes, plugin => Array.IndexOf(StudioPlatform.Studio.SystemPluginIds, plugin.Id) != -1 && plugin.Extensions.Count > 0);

				systemPluginNode.Expanded = true;
				customPluginNode.Expanded = true;
			}
			else
			{
				_tree.Override.Sort = SortType.Ascending;
				CreatePluginTreeNodes(_tree.Nodes, plugin => Array.IndexOf(StudioPlatform.Studio.SystemPluginIds, plugin.Id) == -1 && plugin.Extensions.Count > 0);
			}
		}

		/// <summary>
		/// Field initializers run before the constructor body, so this bitmap exists before any
		/// node is built.
		/// </summary>
		private Bitmap pluginBitmap = IconUtil.IconToBitmap(ImageResources.Plugin, 16, 16);
		private void CreatePluginTreeNodes(TreeNodesCollection nodes, Predicate<IPlugin> match)
		{
			foreach(var plugin in StudioPlatform.Studio.PluginRegistry.Plugins)
			{
				if (match(plugin))
				{
					var pluginNode = new UltraTreeNode();
					pluginNode.Override.NodeStyle = NodeStyle.CheckBox;
					pluginNode.Text = plugin.Name;
					pluginNode.Tag = plugin;
					// Starting from the plugin's real state lets the OK handler act only on nodes
					// the user changed.
					pluginNode.CheckedState = plugin.Enabled ? CheckState.Checked : CheckState.Unchecked;
					pluginNode.LeftImages.Add(pluginBitmap);

					nodes.Add(pluginNode);
				}
			}
		}
		

		public bool RequiresRestart
		{
			get
			{
				return _requiresRestart;
			}
		}

		public bool IsVisible
		{
			get
			{
				return Visible;
			}
		}

		public IWin32Window NativeWindow
		{
			get
			{
				return this;
			}
		}

		protected override void OnHelpRequested(HelpEventArgs hevent)
		{
			GlobalServices.HelpService.ShowContextHelp(HelpID_Desktop.Plug_ins);
			// Marking the request handled keeps it from being treated as unhandled after the
			// plugin help topic is shown.
			hevent.Handled = true;
			base.OnHelpRequested(hevent);
		}

		/// <summary>
		/// Group nodes carry no plugin tag and are ignored. For a plugin node, checking is
		/// cancelled when CanEnable is false, and unchecking is cancelled when CanDisable is false.
		/// </summary>
		private void _tree_BeforeCheck(object sender, BeforeCheckEventArgs e)
		{
			var plugin = e.TreeNode.Tag as IPlugin;
			if (plugin != null)
			{
				if (e.NewValue == CheckState.Checked && !plugin.CanEnable)
				{
					e.Cancel = true;
				}
				else if (e.NewValue == CheckState.Unchecked && !plugin.CanDisable)
				{
					e.Cancel = true;
				}
			}
		}

		private void _showSystemPluginsCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			LoadPlugins();
		}

		private void _buttonPanel_ButtonClicked(Button sender, Buttons buttonType)
		{
			if(buttonType == Buttons.OK)
			{
				_requiresRestart = false;
				// In the grouped view, LoadPlugins adds the custom group and then the system group.
				// The children of both groups are applied here.
				var groups = _showSystemPluginsCheckBox.Checked ? new[] { _tree.Nodes[0].Nodes, _tree.Nodes[1].Nodes } : new[] { _tree.Nodes };
				foreach(var nodes in groups)
				foreach(var node in nodes)
				{
					var plugin = (IPlugin)node.Tag;
                    // Example: an enabled plugin whose node is now unchecked gets
                    // SetEnabled(false), and if that call returns false, RequiresRestart becomes
                    // true. Unchanged nodes are skipped.
                    if ((node.CheckedState == CheckState.Checked && plugin.Enabled == false) ||
                        (node.CheckedState == CheckState.Unchecked && plugin.Enabled == true))
                    {
                        if (!plugin.SetEnabled(node.CheckedState == CheckState.Checked))
						    _requiresRestart = true;
                    }
				}
			}
		}

		#region DisabledCheckBoxDrawFilter
		class DisabledCheckBoxDrawFilter : IUIElementDrawFilter
		{
			public bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
			{
				var element = (NodeCheckBoxUIElement)drawParams.Element;
				var plugin = (IPlugin)element.Node.Tag;

				// The box is drawn enabled only when the toggle it would perform is allowed, so a
				// checked plugin with CanDisable false shows a disabled box. Returning false
				// leaves the normal drawing to the tree.
				element.Enabled = (element.Node.CheckedState == CheckState.Checked && plugin.CanDisable)
					|| (element.Node.CheckedState == CheckState.Unchecked && plugin.CanEnable);

				return false;
			}

			/// <summary>
			/// Only checkbox elements of nodes tagged with a plugin are selected for filtering,
			/// which is why DrawElement casts without checks.
			/// </summary>
			public DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
			{
				var element = drawParams.Element as NodeCheckBoxUIElement;
				if (element == null)
					return DrawPhase.None;

				var plugin = element.Node.Tag as IPlugin;
				if (plugin != null)
				{
					return DrawPhase.BeforeDrawElement;
				}

				return DrawPhase.None;
			}
		}
		#endregion
	}
}
