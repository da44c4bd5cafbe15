/*
 * Lets the user shape a termbase entry. A tree mirrors the entry builder's entry fields, its
 * indexes and each index's term fields, and a list offers every field of the parent's definition.
 * Each tree node's Tag holds the field collection of its level, so adding, removing and renaming
 * change the builder's collections directly. After each change the tree is rebuilt and the
 * selection restored from a remembered path. OnNext trims the definition builder's fields to those
 * in use and keeps the full set for OnShow.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using Garletor.MultiTerm.Convert.Builders;
using Garletor.MultiTerm.Convert.Builders.TermbaseDefinition;
using TermbaseDefinition = Garletor.MultiTerm.Convert.Builders.TermbaseDefinition;
using Entry = Garletor.MultiTerm.Convert.Builders.Entry;
namespace Garletor.MultiTerm.Convert.Plugins.Tbx.Gui
{
	/// <summary>
	/// Summary description for DefinitionPluginPage.
	/// </summary>
	[Wizard.Help(132,"MTMultiTerm_Convert_Wizard_Customising_MT_5")]
	internal class DefinitionPluginPage : Wizard.WizardPage
	{
		private System.Windows.Forms.TreeView treeDefinition;
		private System.Windows.Forms.Label lblEntryDefinition;
		private System.Windows.Forms.Label lblFields;
		private System.Windows.Forms.Button cmdAdd;
		private System.Windows.Forms.Button cmdRemove;
		private System.Windows.Forms.ListBox lstFields;

		//the parent page
		private TbxToMtiX thisParent;
		/// <summary>
		/// Node colours double as kind markers: handlers compare ForeColor with these values to
		/// tell field nodes (green) from the Term level and Index level pseudo nodes (gray).
		/// </summary>
		private Color fieldColor = Color.Green;
		private Color pseudoColor = Color.Gray;
		/// <summary>
		/// Texts of the selected node and its ancestors, root first, filled by RememberSelection
		/// and walked by RestoreSelection.
		/// </summary>
		private ArrayList nodeSelection = new ArrayList();
		/// <summary>
		/// Kept in step with lstFields, which shows renamed labels; list item n maps to the real
		/// label realNames[n].
		/// </summary>
		private ArrayList realNames = new ArrayList();
		/// <summary>
		/// Full descriptive field set saved by OnNext before trimming, put back into the definition
		/// builder by OnShow.
		/// </summary>
		TermbaseDefinition.DescriptiveFields allDefinitionFields;

		#region Component Designer generated code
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

		/// <summary>
		/// Create an instance of page
		/// </summary>
		/// <param name="parent">The custom plugin we are operating in</param>
		public DefinitionPluginPage(TbxToMtiX parent)
		{
			thisParent = parent;
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            Utility.Localization.AddLocalizableForm(this);
            
		}
		/// <summary>
		/// Initializes the wizard page
		/// </summary>
		public override void Init()
		{
			base.Init();

			base.Title=Utility.Localization.GetString("definitionPageTitle");
			base.Description=Utility.Localization.GetString("definitionPageDescription");
			// Label editing is on for the whole tree; BeforeLabelEdit then cancels it per node.
			treeDefinition.LabelEdit = true;
			
		}
		/// <summary>
		/// Overridden method - a handler for a wizard's "Next" button
		/// </summary>
		/// <returns>false if wizard is not allowed to go to the next page</returns>
		public override bool OnNext()
		{
			// The builder's fields are rebuilt from AllFields, then filtered into a fresh
			// collection holding only fields whose label appears, at any depth, in the entry,
			// index or term fields.
			thisParent.Definition.Create();

			TermbaseDefinition.Builder def = thisParent.DefinitionBuilder;

			// refresh plugin's descriptive fields
			def.DescriptiveFields = new TermbaseDefinition.DescriptiveFields(thisParent.Definition.AllFields);
			// remove unwanted descriptive fields
			TermbaseDefinition.DescriptiveFields fields = new TermbaseDefinition.DescriptiveFields();
			foreach (TermbaseDefinition.DescriptiveField f in def.DescriptiveFields)
			{
				// if field is used then add it
				if (FieldIsUsed(f.Label,def.EntryFields) ||
					FieldIsUsed(f.Label,def.IndexFields) ||
					FieldIsUsed(f.Label,def.TermFields))
				{
					// The same field object goes into both the trimmed and the full set, so
					// clearing its pick-list values below shows in both.
					fields.Add(f);
					if ( f.Type != TermbaseDefinition.FieldTypes.Picklist)
					{
						// because picklist values are used as definition fields 
						// do not clear values of a pick-list
						f.PicklistValues.Clear(); // clears all otherwise unnecessary data
					}
				}
			}
			allDefinitionFields = def.DescriptiveFields;
			def.DescriptiveFields = fields;
			// refresh plugin's indexes
			def.Indexes = new TermbaseDefinition.Indexes(thisParent.EntryBuilder.Indexes);

			return true;
		}
		/// <summary>
		/// Depth-first search by real label through a collection and every nested Fields
		/// collection; a null or empty collection yields false. Example: Note nested under
		/// Definition in the term fields is found through the recursive call.
		/// </summary>
		private bool FieldIsUsed(string label, TermbaseDefinition.DescriptiveFields fields)
		{
			if (fields != null && fields.Count > 0)
			{
				foreach (TermbaseDefinition.DescriptiveField f in fields)
				{
					if (f.Label == label)
						return true;
					if (FieldIsUsed(label,f.Fields))
						return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Page was shown
		/// </summary>
		public override void OnShow()
		{
			base.OnShow();

			// Only set once OnNext has run, so on first display the builder keeps its own fields.
			if (allDefinitionFields != null)
				thisParent.DefinitionBuilder.DescriptiveFields = allDefinitionFields;

			// The list is filled before the tree so realNames is in step before any add can
			// happen.
			FillFieldList();
			CreateTree();

			// select first node to reveal fields list
			if (treeDefinition.Nodes.Count>0)
				treeDefinition.SelectedNode = treeDefinition.Nodes[0];
			if (lstFields.Items.Count>0)
				lstFields.SelectedIndex = 0;
			treeDefinition.ExpandAll();
		}
		private void FillFieldList()
		{
			lstFields.Items.Clear();
			realNames.Clear();
			// List text is RenamedLabel while realNames keeps Label at the same index, so adds
			// look up AllFields by real label.
			foreach (TermbaseDefinition.DescriptiveField f in thisParent.Definition.AllFields)
			{
				lstFields.Items.Add(f.RenamedLabel);
				realNames.Add(f.Label);
			}


		}
		/// <summary>
		/// Root order is Term level, Index level (gray, no Tag) and Entry level, whose children are
		/// entry fields, then one node per index holding its fields and a single Term node.
		/// </summary>
		private void CreateTree()
		{
			treeDefinition.Nodes.Clear();

			Entry.Builder entry = thisParent.EntryBuilder;

			TreeNode term = new TreeNode("Term level");
			term.Name = "Term level";
			term.ForeColor = pseudoColor;
			treeDefinition.Nodes.Add(term);

			// index nodes are created in CreateIndexes method

			TreeNode index = new TreeNode("Index level");
			index.Name = "Index level";
			index.ForeColor = pseudoColor;
			treeDefinition.Nodes.Add(index);

			TreeNode entries = new TreeNode("Entry level");
			entries.Name = "Entry level";
			entries.Tag = entry.Fields;
			treeDefinition.Nodes.Add(entries);
			// Written back because CreateFields replaces a null collection with an empty one.
			entry.Fields = CreateFields(entries, entry.Fields);

			//The indexes are stored at the thisParent.DefinitionBuilder.Indexes level
			entry.Indexes = thisParent.DefinitionBuilder.Indexes;
			CreateIndexes(entries,entry.Indexes);
		}
		/// <summary>
		/// Index nodes are named and labelled by RenamedLabel, the text RenameIndexNode later
		/// matches.
		/// </summary>
		private void CreateIndexes(TreeNode parentNode, TermbaseDefinition.Indexes indexes)
		{
			foreach (TermbaseDefinition.Index i in indexes)
			{
				TreeNode index = new TreeNode(i.RenamedLabel);
				index.Name = i.RenamedLabel;
				parentNode.Nodes.Add(index);
				i.Fields = CreateFields(index, i.Fields);
				index.Tag = i.Fields;

				// Every index gets a Terms collection with at least one Term, so CreateTerms
				// always has a Term node for term fields.
				if (i.Terms == null)
				{
					i.Terms = new TermbaseDefinition.Terms();
				}
				if ( i.Terms.Count == 0 )
				{
					i.Terms.Add(new TermbaseDefinition.Term());
				}
				CreateTerms(index, i.Terms);
			}
		}
		private void CreateTerms(TreeNode parentNode, TermbaseDefinition.Terms terms)
		{
			TreeNode termNode = new TreeNode("Term");
			termNode.Name = "Term";
			parentNode.Nodes.Add(termNode);

			// Only the first Term gets a node; any others in the collection are not shown.
			if ( terms.Count == 0 )
			{
				terms.Add(new TermbaseDefinition.Term());
			}

			//there can be only one Term in a Terms collection
			terms[0].Fields = CreateFields(termNode, terms[0].Fields);
			termNode.Tag = terms[0].Fields;
		}
		/// <summary>
		/// Adds one green node per field, recursing into nested fields, and returns the collection,
		/// a new empty one if null, so callers must store the result. Node Name holds the real
		/// label used by Remove; Text shows the renamed label.
		/// </summary>
		private TermbaseDefinition.DescriptiveFields CreateFields(TreeNode parentNode, TermbaseDefinition.DescriptiveFields fields)
		{
			if (fields == null)
			{
				fields = new TermbaseDefinition.DescriptiveFields();
			}
	
			foreach (TermbaseDefinition.DescriptiveField field in fields)
			{
				TreeNode node = new TreeNode(field.RenamedLabel);
				node.Name = field.Label;
				parentNode.Nodes.Add(node);
				field.Fields = CreateFields(node, field.Fields);
				// A field node's Tag is its own child collection, so adding with a field selected
				// nests the new fields under it.
				node.Tag = field.Fields;
				node.ForeColor = fieldColor;
				// parent set for the purpose of renaming since it is unlikely for two fields to have the same name
				field.Fields.ParentField = field;
			}
			return fields;
		}

		private void lstFields_DoubleClick(object sender, System.EventArgs e)
		{
			cmdAdd_Click(null,null);
		}

		private void cmdAdd_Click(object sender, System.EventArgs e)
		{
			//remember current selection
			RememberSelection();

			TreeNode node = treeDefinition.SelectedNode;
			// A gray node is Term level or Index level, and the add fans out to every index.
			if (pseudoColor == node.ForeColor)
			{
				// add all selected fields to index or term level 
				// for all fields and indexes
				AddFieldsToLevel(node);
			}
			else
			{
				AddFields((TermbaseDefinition.DescriptiveFields)treeDefinition.SelectedNode.Tag);
			}
			CreateTree();
			treeDefinition.ExpandAll();
			//restore remembered selection
			RestoreSelection();

		}
		/// <summary>
		/// Walks the Entry level children, skipping green entry fields so only index nodes remain.
		/// Example: with indexes English and German, choosing Term level adds the selected field
		/// under both Term nodes.
		/// </summary>
		private void AddFieldsToLevel(TreeNode pseudoNode)
		{
			TreeNode entryNode = treeDefinition.Nodes["Entry Level"];
			foreach (TreeNode indexNode in entryNode.Nodes)
			{
				// skip fields
				if ( fieldColor == indexNode.ForeColor)
				{
					continue;
				}
				// for the index level add fields to the index node itself
				if ("Index level" == pseudoNode.Text)
				{
					AddFields((TermbaseDefinition.DescriptiveFields)indexNode.Tag);
				}
				else
				{
					//for the term level add fields to the Term node of every index
					AddFields((TermbaseDefinition.DescriptiveFields)indexNode.Nodes["Term"].Tag);
				}
			}

		}
		/// <summary>
		/// Adds a new field built from the AllFields entry for each selected real label, unless the
		/// target already holds that label, so repeating an add changes nothing; then rebuilds the
		/// tree.
		/// </summary>
		private void AddFields(TermbaseDefinition.DescriptiveFields fields)
		{
			RememberSelection();


			for (int j=0;j<lstFields.SelectedIndices.Count;j++)
			{
				string name = (string)realNames[lstFields.SelectedIndices[j]];
				//CD 443 a field must only be added if it is not already a child of a collection
				if (fields[name] == null)
				{
					TermbaseDefinition.DescriptiveField field = new TermbaseDefinition.DescriptiveField(thisParent.Definition.AllFields[name]);
					fields.Add(field);
				}
			}
			CreateTree();
			treeDefinition.ExpandAll();
			RestoreSelection();
		}

		private void treeDefinition_DoubleClick(object sender, System.EventArgs e)
		{
			treeDefinition.SelectedNode.BeginEdit();
		}

		private void treeDefinition_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			//node starts editing on a double click, but will not when a right dbl click happens
			e.Node.BeginEdit();
		}

		private void treeDefinition_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			//only right clicks on fields or index nodes are responded to
			if (e.Node.Level < 1 || System.Windows.Forms.MouseButtons.Right != e.Button)
			{
				return;
			}

			// Level-one nodes that are not green are the index nodes under Entry level.
			if (fieldColor != e.Node.ForeColor && 1 != e.Node.Level)
			{
				//no options are available for non-editable nodes
				return;
			}

			if ( fieldColor == e.Node.ForeColor && thisParent.Definition.TargetFieldNames.Count == 0)
			{
				//there are no options to apply
				return;
			}
			if ( 1 == e.Node.Level  && thisParent.Definition.TargetIndexNames.Count == 0)
			{
				//there are no options to apply
				return;
			}
			if ( fieldColor == e.Node.ForeColor )
			{
				// A disabled heading comes first, then one item per target name; each item carries
				// the clicked node in its Tag for the rename handler.
				ContextMenu context = new ContextMenu();

				MenuItem aboutText = new MenuItem(Utility.Localization.GetString("MenuRenameField"));
				aboutText.Enabled = false;
				context.MenuItems.Add(aboutText);

				//MTBUG-1937 - break after the first item
				MenuItem item = new MenuItem((string)thisParent.Definition.TargetFieldNames[0],new EventHandler(RenameFieldFromMenu));
				item.BarBreak = true;
				item.Tag = e.Node;
				context.MenuItems.Add(item);

				for (int a=1;a<thisParent.Definition.TargetFieldNames.Count;a++)
				{
					item = new MenuItem((string)thisParent.Definition.TargetFieldNames[a],new EventHandler(RenameFieldFromMenu));
					item.Tag = e.Node;
					context.MenuItems.Add(item);
				}

				context.Show((Control)sender, e.Location);
			}
			else
			{
				ContextMenu context = new ContextMenu();

				MenuItem aboutText = new MenuItem(Utility.Localization.GetString("MenuRenameIndex"));
				aboutText.Enabled = false;
				context.MenuItems.Add(aboutText);

				//MTBUG-1937 - break after the first item
				MenuItem item = new MenuItem((string)thisParent.Definition.TargetIndexNames[0],new EventHandler(RenameIndexFromMenu));
				item.BarBreak = true;
				item.Tag = e.Node;
				context.MenuItems.Add(item);

				for (int a=1;a<thisParent.Definition.TargetIndexNames.Count;a++)
				{
					item = new MenuItem((string)thisParent.Definition.TargetIndexNames[a],new EventHandler(RenameIndexFromMenu));
					item.Tag = e.Node;
					context.MenuItems.Add(item);
				}

				context.Show((Control)sender, e.Location);
			}
		}
		private void RenameFieldFromMenu(object sender, EventArgs args)
		{
			MenuItem menu = (MenuItem)sender;
			TreeNode node = (TreeNode)menu.Tag;
			// A field node's Tag is its child collection, whose ParentField CreateFields set to
			// that field.
			TermbaseDefinition.DescriptiveFields fields = (TermbaseDefinition.DescriptiveFields)node.Tag;
			TermbaseDefinition.DescriptiveField field = fields.ParentField;
			// can't rename if it's not there (top level field)
			if (field == null)
				return;
			field.RenamedLabel = menu.Text;
			node.Text = menu.Text;
		}
		private void RenameIndexFromMenu(object sender, EventArgs args)
		{
			MenuItem menu = (MenuItem)sender;
			TreeNode node = (TreeNode)menu.Tag;

			RenameIndexNode(node,menu.Text);
		}
		/// <summary>
		/// Renames the first index whose RenamedLabel equals the node's current text, then the
		/// node; no match leaves both unchanged. The node's Name keeps the old label until the tree
		/// is rebuilt.
		/// </summary>
		private void RenameIndexNode(TreeNode node, string newName)
		{
			foreach (TermbaseDefinition.Index i in thisParent.EntryBuilder.Indexes)
			{
				if (i.RenamedLabel == node.Text)
				{
					i.RenamedLabel = newName;
					node.Text = newName;
					return;
				}
			}
		}
		private void treeDefinition_BeforeLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			// Only field nodes and level-one nodes may be edited; the gray roots and Term nodes
			// may not.
			e.CancelEdit = !(e.Node.ForeColor == fieldColor || (1 == e.Node.Level));
			treeDefinition.LabelEdit = true;
		}

		private void treeDefinition_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			// Label is null when the edit ends without a change; an empty label is refused,
			// restoring the old text.
			if (e.Label == null || e.Label == "")
			{
				//return old name
				e.CancelEdit = true;
				return;
			}
			// While this event runs the node still shows its old text, which RenameIndexNode
			// matches against the index labels.
			if (fieldColor == e.Node.ForeColor)
			{
				TermbaseDefinition.DescriptiveFields fields = (TermbaseDefinition.DescriptiveFields)e.Node.Tag;
				TermbaseDefinition.DescriptiveField field = fields.ParentField;
				// can't rename if it's not there (top level field)
				if (field == null)
					return;
				field.RenamedLabel = e.Label;
			}
			else
				RenameIndexNode(e.Node,e.Label);
		}

		private void cmdRemove_Click(object sender, System.EventArgs e)
		{
			//remember current selection
			RememberSelection();
			TreeNode node = treeDefinition.SelectedNode;
			// The parent's Tag is the collection holding the selected field: entry fields, an
			// index's or Term node's fields, or the parent field's children; the lookup uses the
			// real label kept in Name.
			TermbaseDefinition.DescriptiveFields fields = (TermbaseDefinition.DescriptiveFields)node.Parent.Tag;
			fields.Remove(fields[node.Name]);
			CreateTree();
			treeDefinition.ExpandAll();
			//restore remembered selection
			RestoreSelection();
		}

		private void treeDefinition_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			cmdAdd.Enabled = true;
			// Remove applies only to green field nodes; Add works for any selected node.
			cmdRemove.Enabled = (fieldColor == treeDefinition.SelectedNode.ForeColor);
		}
		private void RememberSelection()
		{
			nodeSelection.Clear();
			TreeNode node = treeDefinition.SelectedNode;
			while (node != null)
			{
				nodeSelection.Insert(0,node.Text);
				node = node.Parent;
			}
		}
		/// <summary>
		/// Walks the remembered texts as node keys, which match Name. A renamed field's Name and
		/// Text differ, so the walk stops at its parent. Example: path Entry level, English, Term,
		/// Note with Note removed selects Term.
		/// </summary>
		private void RestoreSelection()
		{
			TreeNode node = treeDefinition.Nodes[(string)nodeSelection[0]];
			for (int i=1; i<nodeSelection.Count; i++)
			{
				string label = (string)nodeSelection[i];
				if (node.Nodes[label] == null)
				{
					break;
				}
				node = node.Nodes[label];
			}
			treeDefinition.SelectedNode = node;
		}
	}
}
