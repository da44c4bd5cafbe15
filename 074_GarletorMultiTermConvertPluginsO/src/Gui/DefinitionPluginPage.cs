/*
 * A wizard page where the user builds the entry structure of a termbase definition. On the left is
 * a tree of Entry level, then its indexes, then each index's Term, with descriptive fields nested
 * under any of these. On the right is a list of every available field. The tree is rebuilt from
 * the parent's EntryBuilder on show and after every add or remove, and each node's Tag holds the
 * live DescriptiveFields collection it edits. Node ForeColor doubles as node kind: green for
 * inserted fields, gray for the "Term level" and "Index level" pseudo roots. OnNext filters the
 * builder's fields down to those in use and keeps the full set so OnShow can restore it.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using Garletor.MultiTerm.Convert.Utility;
using Garletor.MultiTerm.Convert.Builders.TermbaseDefinition;

namespace Garletor.MultiTerm.Convert.Plugins.Olif.Gui
{
	using Wizard;
	[Help(132, "MTMultiTerm_Convert_Wizard_Customising_MT_5")]
	class DefinitionPluginPage : WizardPage
	{
		private TreeView treeDefinition;
		private Label lblEntryDefinition;
		private Label lblFields;
		private Button cmdAdd;
		private Button cmdRemove;
		private ListBox lstFields;
		/// <summary>
		/// Owning wizard; it supplies Definition (AllFields, TargetFieldNames, TargetIndexNames),
		/// EntryBuilder and DefinitionBuilder.
		/// </summary>
		private Olif2MtiX _Parent;
		/// <summary>
		/// Handlers compare ForeColor against this value to tell field nodes from level nodes, so
		/// it acts as the node type as well as the display colour.
		/// </summary>
		private System.Drawing.Color _FieldColor = System.Drawing.Color.Green;
		/// <summary>
		/// Marks the two pseudo roots; cmdAdd_Click sends nodes with this colour to
		/// AddFieldsToLevel instead of adding to their own Tag.
		/// </summary>
		private System.Drawing.Color _PseudoColor = System.Drawing.Color.Gray;
		/// <summary>
		/// Path of node texts from the root down to the selected node, root first, rebuilt by
		/// RememberSelection.
		/// </summary>
		private ArrayList _NodeSelection = new ArrayList();

		/// <summary>
		/// DescriptiveFields of the previous step.
		/// </summary>
		private DescriptiveFields _AllDefinitionFields = null;
		/// <summary>
		/// Real names of the fields in the list.
		/// </summary>
		private ArrayList _RealNames = new ArrayList();

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lstFields = new System.Windows.Forms.ListBox();
			this.treeDefinition = new System.Windows.Forms.TreeView();
			this.lblEntryDefinition = new System.Windows.Forms.Label();
			this.lblFields = new System.Windows.Forms.Label();
			this.cmdAdd = new System.Windows.Forms.Button();
			this.cmdRemove = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lstFields
			// 
			this.lstFields.FormattingEnabled = true;
			this.lstFields.Location = new System.Drawing.Point(367, 23);
			this.lstFields.Name = "lstFields";
			this.lstFields.Size = new System.Drawing.Size(218, 251);
			this.lstFields.TabIndex = 1;
			this.lstFields.DoubleClick += new System.EventHandler(this.lstFields_DoubleClick);
			// 
			// treeDefinition
			// 
			this.treeDefinition.HideSelection = false;
			this.treeDefinition.Location = new System.Drawing.Point(14, 23);
			this.treeDefinition.Name = "treeDefinition";
			this.treeDefinition.Size = new System.Drawing.Size(233, 255);
			this.treeDefinition.TabIndex = 2;
			this.treeDefinition.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeDefinition_NodeMouseDoubleClick);
			this.treeDefinition.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeDefinition_AfterLabelEdit);
			this.treeDefinition.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeDefinition_AfterSelect);
			this.treeDefinition.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeDefinition_NodeMouseClick);
			this.treeDefinition.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeDefinition_BeforeLabelEdit);
			// 
			// lblEntryDefinition
			// 
			this.lblEntryDefinition.AutoSize = true;
			this.lblEntryDefinition.Location = new System.Drawing.Point(11, 6);
			this.lblEntryDefinition.Name = "lblEntryDefinition";
			this.lblEntryDefinition.Size = new System.Drawing.Size(81, 13);
			this.lblEntryDefinition.TabIndex = 3;
			this.lblEntryDefinition.Text = "&Entry Definition:";
			// 
			// lblFields
			// 
			this.lblFields.AutoSize = true;
			this.lblFields.Location = new System.Drawing.Point(364, 6);
			this.lblFields.Name = "lblFields";
			this.lblFields.Size = new System.Drawing.Size(83, 13);
			this.lblFields.TabIndex = 4;
			this.lblFields.Text = "Available &Fields:";
			// 
			// cmdAdd
			// 
			this.cmdAdd.Enabled = false;
			this.cmdAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdAdd.Location = new System.Drawing.Point(270, 23);
			this.cmdAdd.Name = "cmdAdd";
			this.cmdAdd.Size = new System.Drawing.Size(75, 23);
			this.cmdAdd.TabIndex = 5;
			this.cmdAdd.Text = "<< &Add";
			this.cmdAdd.UseVisualStyleBackColor = true;
			this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
			// 
			// cmdRemove
			// 
			this.cmdRemove.Enabled = false;
			this.cmdRemove.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdRemove.Location = new System.Drawing.Point(270, 52);
			this.cmdRemove.Name = "cmdRemove";
			this.cmdRemove.Size = new System.Drawing.Size(75, 23);
			this.cmdRemove.TabIndex = 6;
			this.cmdRemove.Text = "&Remove >>";
			this.cmdRemove.UseVisualStyleBackColor = true;
			this.cmdRemove.Click += new System.EventHandler(this.cmdRemove_Click);
			// 
			// DefinitionPluginPage
			// 
			this.Controls.Add(this.cmdRemove);
			this.Controls.Add(this.cmdAdd);
			this.Controls.Add(this.lblFields);
			this.Controls.Add(this.lblEntryDefinition);
			this.Controls.Add(this.treeDefinition);
			this.Controls.Add(this.lstFields);
			this.Name = "DefinitionPluginPage";
			this.Size = new System.Drawing.Size(600, 285);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#region Constructor
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">Olif2MtiX which instantiated this class.</param>
		public DefinitionPluginPage(Olif2MtiX parent)
		{
			this._Parent = parent;

			InitializeComponent();

			Localization.AddLocalizableForm(this);
		}
		#endregion Constructor
		#region Init
		/// <summary>
		/// Initialization of the class.
		/// </summary>
		public override void Init()
		{
			base.Init();
			this.Title = Localization.GetString("definitionPageTitle");
			this.Description = Localization.GetString("definitionPageDescription");
			// BeforeLabelEdit decides per node whether the edit may proceed.
			this.treeDefinition.LabelEdit = true;
		}
		#endregion  Init
		#region OnNext
		/// <summary>
		/// During the transition to the next page.
		/// </summary>
		/// <returns>True if everything goes well.</returns>
		public override bool OnNext()
		{
			this._Parent.Definition.Create();

			Builder def = this._Parent.DefinitionBuilder;

			// This full copy is stored in _AllDefinitionFields below, so OnShow can hand it back
			// to the builder if the user returns to this page.
			def.DescriptiveFields = new DescriptiveFields(this._Parent.Definition.AllFields);

			DescriptiveFields fields = new DescriptiveFields();

			//remove unused fields
			foreach (DescriptiveField field in def.DescriptiveFields)
			{
				// FieldIsUsed searches recursively, so a field used only as a subfield, e.g. under
				// an index field, is still kept.
				if (this.FieldIsUsed(field.Label, def.EntryFields) ||
					this.FieldIsUsed(field.Label, def.IndexFields) ||
					this.FieldIsUsed(field.Label, def.TermFields))
				{
					fields.Add(field);

					//clear the picklist values of fields which aren't lists.
					if (field.Type != FieldTypes.Picklist)
					{
						// Only kept fields are cleared; fields that are dropped as unused keep
						// their picklist values.
						field.PicklistValues.Clear();
					}
				}
			}
			this._AllDefinitionFields = def.DescriptiveFields;
			// From here on the builder holds only the used subset, in the order of AllFields.
			def.DescriptiveFields = fields;

			def.Indexes = new Indexes(this._Parent.EntryBuilder.Indexes);
			return true;
		}
		#endregion
		#region FieldIsUsed
		/// <summary>
		/// Depth-first search by Label (not RenamedLabel) through fields and their Fields
		/// subcollections; returns true at the first match, false for a null or empty collection.
		/// </summary>
		bool FieldIsUsed(string label, DescriptiveFields fields)
		{
			if (null != fields && fields.Count > 0)
			{
				foreach (DescriptiveField field in fields)
				{
					if (field.Label == label)
					{
						return true;
					}
					if (FieldIsUsed(label, field.Fields))
					{
						return true;
					}
				}
			}
			return false;
		}
		#endregion FieldIsUsed
		#region OnShow
		/// <summary>
		/// During the transition to the current page.
		/// </summary>
		public override void OnShow()
		{
			base.OnShow();

			// Non-null only after an earlier OnNext; this undoes that filtering so the builder
			// again holds every field.
			if (null != this._AllDefinitionFields)
			{
				this._Parent.DefinitionBuilder.DescriptiveFields = this._AllDefinitionFields;
			}

			this.FillFieldList();

			this.CreateTree();

			if (this.treeDefinition.Nodes.Count > 0)
			{
				this.treeDefinition.SelectedNode = this.treeDefinition.Nodes[0];
			}

			if (this.lstFields.Items.Count > 0)
			{
				this.lstFields.SelectedIndex = 0;
			}

			this.treeDefinition.ExpandAll();
		}
		#endregion OnShow
		#region FillFieldList
		void FillFieldList()
		{
			this.lstFields.Items.Clear();
			this._RealNames.Clear();

			// _RealNames stays index-aligned with the list: item i shows RenamedLabel and
			// _RealNames[i] holds the Label that AddFields looks up.
			foreach (DescriptiveField field in this._Parent.Definition.AllFields)
			{
				this.lstFields.Items.Add(field.RenamedLabel);
				this._RealNames.Add(field.Label);
			}
		}
		#endregion FillFieldList

		#region CreateTree
		/// <summary>
		/// Rebuilds the whole tree, with roots in the order Term level, Index level, Entry level;
		/// CreateFields writes normalised collections back, so builder and index Fields are never
		/// null afterwards.
		/// </summary>
		void CreateTree()
		{
			this.treeDefinition.Nodes.Clear();
			Garletor.MultiTerm.Convert.Builders.Entry.Builder builder = this._Parent.EntryBuilder;

			TreeNode treeNode = new TreeNode("Term level");
			treeNode.Name = "Term level";
			treeNode.ForeColor = this._PseudoColor;
			this.treeDefinition.Nodes.Add(treeNode);

			treeNode = new TreeNode("Index level");
			treeNode.Name = "Index level";
			treeNode.ForeColor = this._PseudoColor;
			this.treeDefinition.Nodes.Add(treeNode);

			// Entry level keeps the default colour, so it is neither a pseudo node nor a field;
			// its Tag is builder.Fields, so Add with it selected adds entry-level fields.
			treeNode = new TreeNode("Entry level");
			treeNode.Name = "Entry level";
			this.treeDefinition.Nodes.Add(treeNode);
			//when Fields are null, this will add an empty list to the Fields in the builder
			builder.Fields = CreateFields(treeNode, builder.Fields);
			treeNode.Tag = builder.Fields;

			CreateIndexes(treeNode, builder.Indexes);
		}
		#endregion CreateTree

		#region CreateIndexes
		/// <summary>
		/// Index nodes use RenamedLabel as both Text and Name; RenameIndexNode later finds the
		/// index again by matching this text.
		/// </summary>
		void CreateIndexes(TreeNode parentNode, Indexes indexes)
		{ 
			foreach (Index index in indexes)
			{
				TreeNode treeNode = new TreeNode(index.RenamedLabel);
				treeNode.Name = index.RenamedLabel;
				parentNode.Nodes.Add(treeNode);

				index.Fields = CreateFields(treeNode, index.Fields);
				treeNode.Tag = index.Fields;

				CreateTerms(treeNode, index.Terms);
			}
		}
		#endregion CreateIndexes
		#region CreateTerms
		/// <summary>
		/// Creates the single Term node of an index; if there is no term yet, one is created, and
		/// on every rebuild terms[0].Fields is reset to a new collection built from terms.Fields.
		/// </summary>
		void CreateTerms(TreeNode parentNode, Terms terms)
		{
			TreeNode treeNode = new TreeNode("Term");
			treeNode.Name = "Term";
			parentNode.Nodes.Add(treeNode);

			terms.Fields = CreateFields(treeNode, terms.Fields);
			treeNode.Tag = terms.Fields;

			//there is only one term per index (OLIF). Reason for not creating a node for it.
			if (terms.Count == 0)
			{
				terms.Add(new Term());
			}

			terms[0].Fields = new DescriptiveFields(terms.Fields);
		}
		#endregion CreateTerms
		#region CreateFields
		/// <summary>
		/// Recursively adds one green node per field: Text shows RenamedLabel while Name keeps
		/// Label, which is the key cmdRemove_Click uses. Each subcollection's ParentField links a
		/// node's Tag back to its field for the rename handlers.
		/// </summary>
		DescriptiveFields CreateFields(TreeNode parentNode, DescriptiveFields fields)
		{
			//create an empty list if this one is null
			if (null == fields)
			{
				fields = new DescriptiveFields();
			}

			foreach (DescriptiveField field in fields)
			{
				TreeNode treeNode = new TreeNode(field.RenamedLabel);
				treeNode.Name = field.Label;
				parentNode.Nodes.Add(treeNode);

				field.Fields = CreateFields(treeNode, field.Fields);
				treeNode.Tag = field.Fields;
				treeNode.ForeColor = this._FieldColor;

				field.Fields.ParentField = field;
			}
			return fields;
		}
		#endregion CreateFields

		#region lstFields_DoubleClick
		private void lstFields_DoubleClick(object sender, System.EventArgs e)
		{
			// A double click in the list acts like the Add button.
			this.cmdAdd_Click(null, null);
		}
		#endregion lstFields_DoubleClick
		#region cmdAdd_Click
		private void cmdAdd_Click(object sender, System.EventArgs e)
		{
			this.RememberSelection();
			TreeNode treeNode = this.treeDefinition.SelectedNode;
			//add these fields to all subfields.
			if (this._PseudoColor == treeNode.ForeColor)
			{
				// A pseudo node has no collection of its own; the fields go to every index, or to
				// every index's Term.
				this.AddFieldsToLevel(treeNode);
			}
			else
			{
				//add fields from the field list to the fields of the selected node.
				this.AddFields((DescriptiveFields)this.treeDefinition.SelectedNode.Tag);
			}

			this.CreateTree();
			this.treeDefinition.ExpandAll();

			this.RestoreSelection();
		}
		#endregion cmdAdd_Click
		#region AddFieldsToLevel
		/// <summary>
		/// Adds fields to all sublevels.
		/// </summary>
		/// <param name="pseudoNode"></param>
		void AddFieldsToLevel(TreeNode pseudoNode)
		{
			// Only children of Entry level are visited; entry fields there are green and skipped,
			// leaving just index nodes.
			TreeNode entryLevel = this.treeDefinition.Nodes["Entry Level"];
			foreach (TreeNode node in entryLevel.Nodes)
			{
				//don't add fields to this level when it's an inserted field.
				if (this._FieldColor != node.ForeColor)
				{
					// Index level adds to each index's own fields; the other pseudo node, Term
					// level, adds to the Tag of that index's Term child node.
					if ("Index level" == pseudoNode.Text)
					{
						this.AddFields((DescriptiveFields)node.Tag);
					}
					else
					{
						/// Entry Level
						///		Index Level
						///			Term Level
						///				Term
						this.AddFields((DescriptiveFields)node.Nodes["Term"].Tag);
					}
				}
			}
		}
		#endregion AddFieldsToLevel
		#region AddFields
		/// <summary>
		/// Adds fields to the fields of this object.
		/// </summary>
		/// <param name="fields">Fields to add to.</param>
		void AddFields(DescriptiveFields fields)
		{
			// AddFields rebuilds the tree itself, so the selection is saved and restored around
			// that rebuild as well.
			this.RememberSelection();
			//add the selected fields which aren't there yet.
			for (int i = 0; i < this.lstFields.SelectedIndices.Count; ++i)
			{
				// Maps the list position to the real label, e.g. item 2 uses _RealNames[2]; a
				// label already in the target collection is skipped, so a field is never added
				// twice.
				string realName = (string)this._RealNames[this.lstFields.SelectedIndices[i]];
				if (null == fields[realName])
				{
					DescriptiveField newField = new DescriptiveField(this._Parent.Definition.AllFields[realName]);
					fields.Add(newField);
				}
			}
			this.CreateTree();
			this.treeDefinition.ExpandAll();
			this.RestoreSelection();
		}
		#endregion AddFields
		#region treeDefinition_DoubleClick
		private void treeDefinition_DoubleClick(object sender, System.EventArgs e)
		{
			this.treeDefinition.SelectedNode.BeginEdit();
		}
		#endregion treeDefinition_DoubleClick
		#region treeDefinition_NodeMouseDoubleClick
		private void treeDefinition_NodeMouseDoubleClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
		{
			e.Node.BeginEdit();
		}
		#endregion treeDefinition_NodeMouseDoubleClick

		#region treeDefinition_NodeMouseClick
		/// <summary>
		/// A right click on a green field offers TargetFieldNames as new labels; on a non-field
		/// node at level 1 it offers TargetIndexNames. Nothing happens at level 0 or when the
		/// matching name list is empty.
		/// </summary>
		private void treeDefinition_NodeMouseClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
		{
			//right mouse button
			if (e.Node.Level < 1 || MouseButtons.Right != e.Button)
			{
				return;
			}

			// Non-field nodes deeper than level 1, such as Term, get no menu.
			if (this._FieldColor != e.Node.ForeColor && 1 != e.Node.Level)
			{
				return;
			}
			if (this._FieldColor == e.Node.ForeColor && this._Parent.Definition.TargetFieldNames.Count == 0)
			{
				return;
			}
			if (1 == e.Node.Level && this._Parent.Definition.TargetIndexNames.Count == 0)
			{
				return;
			}

			ContextMenu menu;
			MenuItem item;

			if (this._FieldColor == e.Node.ForeColor)
			{
				menu = new ContextMenu();

				item = new MenuItem(Localization.GetString("MenuRenameField"));
				item.Enabled = false;
				menu.MenuItems.Add(item);

				// The first entry is a disabled heading; BarBreak starts the selectable names in a
				// new column. Each item's Tag carries the clicked node.
				item = new MenuItem((string)this._Parent.Definition.TargetFieldNames[0], new EventHandler(this.RenameFieldFromMenu));
				item.BarBreak = true;
				item.Tag = e.Node;
				menu.MenuItems.Add(item);

				for (int i = 1; i < this._Parent.Definition.TargetFieldNames.Count; ++i)
				{
					item = new MenuItem((string)this._Parent.Definition.TargetFieldNames[i], new EventHandler(this.RenameFieldFromMenu));
					item.Tag = e.Node;
					menu.MenuItems.Add(item);
				}
				menu.Show((Control)sender, e.Location);
			}
			else
			{
				menu = new ContextMenu();

				item = new MenuItem(Localization.GetString("MenuRenameIndex"));
				item.Enabled = false;
				menu.MenuItems.Add(item);

				item = new MenuItem((string)this._Parent.Definition.TargetIndexNames[0], new EventHandler(this.RenameIndexFromMenu));
				item.BarBreak = true;
				item.Tag = e.Node;
				menu.MenuItems.Add(item);

				for (int i = 1; i < this._Parent.Definition.TargetIndexNames.Count; ++i)
				{
					item = new MenuItem((string)this._Parent.Definition.TargetIndexNames[i], new EventHandler(this.RenameIndexFromMenu));
					item.Tag = e.Node;
					menu.MenuItems.Add(item);
				}
				menu.Show((Control)sender, e.Location);
			}
		}
		#endregion treeDefinition_NodeMouseClick
		#region RenameFieldFromMenu
		private void RenameFieldFromMenu(object sender, System.EventArgs args)
		{
			MenuItem menuItem = (MenuItem)sender;
			TreeNode treeNode = (TreeNode)menuItem.Tag;
			// A field node's Tag is its subfield collection, whose ParentField is the field
			// itself, as set in CreateFields.
			DescriptiveFields fields = (DescriptiveFields)treeNode.Tag;
			DescriptiveField field = fields.ParentField;
			if (null == field)
			{
				return;
			}
			// Only the displayed label changes; the node's Name and the field's Label stay the
			// real name.
			field.RenamedLabel = menuItem.Text;
			treeNode.Text = menuItem.Text;
		}
		#endregion
		#region RenameIndexFromMenu
		private void RenameIndexFromMenu(object sender, System.EventArgs args)
		{
			MenuItem menuItem = (MenuItem)sender;
			TreeNode treeNode = (TreeNode)menuItem.Tag;
			this.RenameIndexNode(treeNode, menuItem.Text);
		}

		private void RenameIndexNode(TreeNode node, string newName)
		{
			// The first index whose RenamedLabel equals the node's current text is renamed; if
			// none matches, nothing changes.
			foreach (Index index in this._Parent.EntryBuilder.Indexes)
			{
				if (index.RenamedLabel == node.Text)
				{
					index.RenamedLabel = newName;
					node.Text = newName;
					return;
				}
			}	
		}
		#endregion

		#region treeDefinition_BeforeLabelEdit
		private void treeDefinition_BeforeLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			// Only field nodes and level-1 nodes may be edited; roots and Term nodes are
			// cancelled.
			e.CancelEdit = !(e.Node.ForeColor == this._FieldColor || 1 == e.Node.Level);
			this.treeDefinition.LabelEdit = true;
		}
		#endregion treeDefinition_BeforeLabelEdit

		#region treeDefinition_AfterLabelEdit
		private void treeDefinition_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			// A null Label means the edit ended without a change; an empty one is refused, so the
			// old text stays.
			if (null == e.Label || "" == e.Label)
			{
				e.CancelEdit = true;
				return;
			}

			if (this._FieldColor == e.Node.ForeColor)
			{
				DescriptiveFields fields = (DescriptiveFields)e.Node.Tag;
				DescriptiveField field = fields.ParentField;
				if (null == field)
				{
					return;
				}
				field.RenamedLabel = e.Label;
			}
			else
			{
				// A non-field node that passed BeforeLabelEdit is at level 1 and is handled as an
				// index.
				this.RenameIndexNode(e.Node, e.Label);
			}
		}
		#endregion treeDefinition_AfterLabelEdit
		#region cmdRemove_Click
		private void cmdRemove_Click(object sender, System.EventArgs e)
		{
			this.RememberSelection();
			TreeNode treeNode = this.treeDefinition.SelectedNode;
			// Remove is enabled only for green nodes, and their parent's Tag is the collection
			// that holds them, keyed by the Label kept in Name.
			DescriptiveFields fields = (DescriptiveFields)treeNode.Parent.Tag;
			fields.Remove(fields[treeNode.Name]);
			this.CreateTree();
			this.treeDefinition.ExpandAll();

			this.RestoreSelection();
		}
		#endregion cmdRemove_Click

		#region treeDefinition_AfterSelect
		private void treeDefinition_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			//always enable this button, also for the Term level and Index level.
			this.cmdAdd.Enabled = true;
			//enable the remove button when the fields are inserted.
			this.cmdRemove.Enabled = (this._FieldColor == this.treeDefinition.SelectedNode.ForeColor);
		}
		#endregion treeDefinition_AfterSelect

		#region RememberSelection
		/// <summary>
		/// Remembers the selection of the tree so it can be restored after clearing it.
		/// </summary>
		void RememberSelection()
		{
			this._NodeSelection.Clear();

			// Walks up to the root and inserts at the front, e.g. giving "Entry level", "IndexA",
			// "Term", "Note".
			for (TreeNode node = this.treeDefinition.SelectedNode; null != node; node = node.Parent)
			{
				this._NodeSelection.Insert(0, node.Text);
			}
		}
		#endregion 
		#region RestoreSelection
		/// <summary>
		/// Restores the selection of the tree.
		/// </summary>
		void RestoreSelection()
		{
			// Follows the stored texts as child keys and stops at the first missing step; after
			// "Note" is removed, for example, "Term" ends up selected.
			TreeNode node = this.treeDefinition.Nodes[(string)this._NodeSelection[0]];
			for (int i = 1; i < this._NodeSelection.Count; ++i)
			{
				string nodeName = (string)this._NodeSelection[i];
				if (null == node.Nodes[nodeName])
				{
					break;
				}
				node = node.Nodes[nodeName];
			}
			this.treeDefinition.SelectedNode = node;
		}
		#endregion RestoreSelection
	}
}
