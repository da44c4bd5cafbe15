/*
 * Hosts the checkbox tree where users pick the hit-list fields kept in an IHitListSettings object.
 * Assigning Settings rebuilds the tree from its DisplayFields XML through FieldHandler. When that
 * XML has no termbase, a single placeholder node without checkboxes is shown instead. Reading
 * Settings first writes the tree back into DisplayFields. One mapping swaps the first root node's
 * name on load and swaps it back before saving.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace Garletor.TranslationStudio.Terminology
{
	public class FieldSelection : UserControl
	{
		/// <summary>
		/// Set while AfterCheck unchecks a group node, so the AfterCheck that this Checked change
		/// raises again is ignored.
		/// </summary>
		private bool _recursing;

		private IHitListSettings _settings;

		private IContainer components;
		private TreeView treeFields;
		private TableLayoutPanel tableLayoutPanel1;

		public FieldSelection()
		{
			InitializeComponent();
		}

		// Custom Drarovex branding rename
		private readonly Dictionary<string, string> _customRenames = new Dictionary<string, string>() // Key is on-premise name, Drarovex is required new name
		{
			{ "GARLETOR Language Cloud Terminology", "Drarovex Terminology" },
		};

		/// <summary>
		/// Reading this property replaces the settings' DisplayFields with a new document built
		/// from the tree.
		/// </summary>
		public IHitListSettings Settings
		{
			get
			{
				StoreFieldTree();
				return _settings;
			}
			set
			{
				_settings = value;
				InitialiseFieldTree();
			}
		}

		public void SelectAll()
		{
			foreach (TreeNode node in treeFields.Nodes)
			{
				SelectAll(node);
			}
		}

		public void SelectAll(TreeNode node)
		{
			if (node.Nodes.Count > 0)
			{
				foreach (TreeNode tn in node.Nodes)
				{
					SelectAll(tn);
				}
			}
			else
			{
				node.Checked = true;
			}
		}

		public void DeselectAll()
		{
			foreach (TreeNode node in treeFields.Nodes)
			{
				DeselectAll(node);
			}
		}

		public void DeselectAll(TreeNode node)
		{
			if (node.Nodes.Count > 0)
			{
				foreach (TreeNode tn in node.Nodes)
				{
					DeselectAll(tn);
				}
			}
			else
			{
				node.Checked = false;
			}
		}

		private void InitialiseFieldTree()
		{
			treeFields.Nodes.Clear();
			var doc = _settings.DisplayFields;
			if (doc is null || doc.FirstChild is null || doc.FirstChild.FirstChild is null)
			{
				treeFields.CheckBoxes = false;
				treeFields.Nodes.Add(new TreeNode(StringResources.Hitlist_No_Fields_Available));
				return;
			}

			FieldHandler.XmlToTree(doc, treeFields);
			PerformCustomUiRenames(treeFields);
		}

		private void PerformCustomUiRenames(TreeView treeFields)
		{
			var rootNode = treeFields.Nodes[0];

			// "GARLETOR Language Cloud Terminology"
			if (_customRenames.ContainsKey(rootNode.Text))
			{
				rootNode.Text = _customRenames[rootNode.Text];
			}
		}

		private void StoreFieldTree()
		{
			var doc = new XmlDocument();
			PerformCustomXmlRenames(treeFields);
			FieldHandler.TreeToXml(doc, treeFields);
			_settings.DisplayFields = doc;
		}

		/// <summary>
		/// Reverses the load-time rename on the first root node. The saved XML then carries the
		/// name that the XPath lookups compare with hit.Termbase.Name.
		/// </summary>
		private void PerformCustomXmlRenames(TreeView treeFields)
		{
			var root = treeFields.Nodes[0];

			if (_customRenames.ContainsValue(root.Text))
			{
				var item = _customRenames.Single(kvp => kvp.Value == root.Text);
				root.Text = item.Key; // restore on-premise key - this will save down to xml as the new filter criteria
			}
		}

		/// <summary>
		/// Group nodes cannot stay checked: checking one clears it at once, so only leaf fields
		/// record a selection.
		/// </summary>
		private void treeFields_AfterCheck(object sender, TreeViewEventArgs e)
		{
			if (!_recursing && e.Node.Nodes.Count > 0)
			{
				_recursing = true;

				e.Node.Checked = false;

				_recursing = false;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			var resources = new ComponentResourceManager(typeof(FieldSelection));
			treeFields = new TreeView();
			tableLayoutPanel1 = new TableLayoutPanel();
			tableLayoutPanel1.SuspendLayout();
			SuspendLayout();
			// 
			// treeFields
			// 
			treeFields.CheckBoxes = true;
			resources.ApplyResources(treeFields, "treeFields");
			treeFields.Name = "treeFields";
			treeFields.AfterCheck += new TreeViewEventHandler(treeFields_AfterCheck);
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
			tableLayoutPanel1.Controls.Add(treeFields, 0, 1);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// FieldSelection
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(tableLayoutPanel1);
			Name = "FieldSelection";
			tableLayoutPanel1.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
