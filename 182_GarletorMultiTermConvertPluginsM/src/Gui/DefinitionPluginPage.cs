/*
 * Wizard page where the user shapes the entry structure by hand. The left tree mirrors the
 * entry-level fields, then each index with its fields and a single Term node, while the right list
 * offers every descriptive field of the definition. Each tree node's Tag holds the
 * DescriptiveFields collection that its children live in, so adding or removing a node edits the
 * builder objects directly. OnShow rebuilds the list and the tree from the parent's builders, and
 * the Add and Remove buttons change tree and builder together. OnNext then asks the parent's
 * definition to create itself from the result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Garletor.MultiTerm.Convert.Builders.TermbaseDefinition;
using TermbaseDefinition = Garletor.MultiTerm.Convert.Builders.TermbaseDefinition;

namespace Garletor.MultiTerm.Convert.Plugins.Mt5.Gui
{
	/// <summary>
	/// Summary description for DefinitionPluginPage.
	/// </summary>
	[Wizard.Help(106, "MTMultiTerm_Convert_Wizard_Customising_MT_5")]
	internal class DefinitionPluginPage : Wizard.WizardPage
	{
		private Panel panel1;
		private Panel panel2;
		private Panel panel3;
		private Label label1;
		private TreeView definitionTree;
		private Mt5ToMtiX parent;
		private Label label2;
		private Button addButton;
		private Button removeButton;
		private ListBox fieldList;

		/// <summary>
		/// Root of the tree, whose Tag is the entry builder's field collection; Remove refuses it,
		/// and Add puts entry-level fields before the first index node.
		/// </summary>
		private TreeNode entryNode;
		/// <summary>
		/// Index nodes in the order CreateIndexes built them; IsIndexNode checks membership, and
		/// InsertNodes uses the first one as the insertion point below the root.
		/// </summary>
		private TreeNode[] indexNodes;
		private Button button1;
		/// <summary>
		/// Foreground colour for nodes added through the Add button, so they stand out from fields
		/// the definition already had.
		/// </summary>
		private Color _FieldColor = Color.Green;

		public DefinitionPluginPage( Mt5ToMtiX parent )
		{
			this.parent = parent;

			InitializeComponent();

			Utility.Localization.AddLocalizableForm(this);
		}

		public override void Init()
		{
			base.Init ();

			Title = Utility.Localization.GetString("definitionPageTitle");
			Description =  Utility.Localization.GetString("definitionPageDescription");
		}

		public override void OnShow()
		{
			base.OnShow ();

			// The list is filled in the same order as DefinitionBuilder.DescriptiveFields, which
			// InsertNodes relies on when it maps a selected list position back to a builder field.
			fieldList.Items.Clear();
			TermbaseDefinition.Builder definitionBuilder =
				parent.DefinitionBuilder;
			for ( int index = 0; 
				index < definitionBuilder.DescriptiveFields.Count;
				++index )
			{
				fieldList.Items.Add( definitionBuilder.DescriptiveFields[index].Label ); 
			}

			CreateTree();

			// Selecting the root raises AfterSelect, which sets the Remove button state for the
			// root's collection.
			definitionTree.SelectedNode = definitionTree.Nodes[0];
			if ( fieldList.Items.Count > 0 )
			{
				fieldList.SelectedIndex = 0;
			}

			definitionTree.ExpandAll();
		}

		public override bool OnNext ()
		{
			parent.Definition.Create();

			return true;
		}


		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			panel1 = new System.Windows.Forms.Panel();
			definitionTree = new System.Windows.Forms.TreeView();
			label1 = new System.Windows.Forms.Label();
			panel2 = new System.Windows.Forms.Panel();
			button1 = new System.Windows.Forms.Button();
			removeButton = new System.Windows.Forms.Button();
			addButton = new System.Windows.Forms.Button();
			panel3 = new System.Windows.Forms.Panel();
			fieldList = new System.Windows.Forms.ListBox();
			label2 = new System.Windows.Forms.Label();
			panel1.SuspendLayout();
			panel2.SuspendLayout();
			panel3.SuspendLayout();
			SuspendLayout();
			// 
			// panel1
			// 
			panel1.Controls.Add(definitionTree);
			panel1.Controls.Add(label1);
			panel1.Dock = System.Windows.Forms.DockStyle.Left;
			panel1.Location = new System.Drawing.Point(14, 7);
			panel1.Name = "panel1";
			panel1.Size = new System.Drawing.Size(233, 271);
			panel1.TabIndex = 0;
			// 
			// definitionTree
			// 
			definitionTree.Dock = System.Windows.Forms.DockStyle.Fill;
			definitionTree.FullRowSelect = true;
			definitionTree.HideSelection = false;
			definitionTree.Location = new System.Drawing.Point(0, 16);
			definitionTree.Name = "definitionTree";
			definitionTree.Size = new System.Drawing.Size(233, 255);
			definitionTree.TabIndex = 1;
			definitionTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(definitionTree_AfterSelect);
			// 
			// label1
			// 
			label1.Dock = System.Windows.Forms.DockStyle.Top;
			label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			label1.Location = new System.Drawing.Point(0, 0);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(233, 16);
			label1.TabIndex = 0;
			label1.Text = "&Entry definition:";
			// 
			// panel2
			// 
			panel2.Controls.Add(button1);
			panel2.Controls.Add(removeButton);
			panel2.Controls.Add(addButton);
			panel2.Dock = System.Windows.Forms.DockStyle.Left;
			panel2.Location = new System.Drawing.Point(247, 7);
			panel2.Name = "panel2";
			panel2.Size = new System.Drawing.Size(121, 271);
			panel2.TabIndex = 1;
			// 
			// button1
			// 
			button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			button1.Location = new System.Drawing.Point(23, 244);
			button1.Name = "button1";
			button1.Size = new System.Drawing.Size(75, 23);
			button1.TabIndex = 2;
			button1.Text = "A&dvanced...";
			button1.Click += new System.EventHandler(button1_Click);
			// 
			// removeButton
			// 
			removeButton.Enabled = false;
			removeButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			removeButton.Location = new System.Drawing.Point(23, 45);
			removeButton.Name = "removeButton";
			removeButton.Size = new System.Drawing.Size(75, 23);
			removeButton.TabIndex = 1;
			removeButton.Text = "&Remove >>";
			removeButton.Click += new System.EventHandler(removeButton_Click);
			// 
			// addButton
			// 
			addButton.Enabled = false;
			addButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			addButton.Location = new System.Drawing.Point(23, 16);
			addButton.Name = "addButton";
			addButton.Size = new System.Drawing.Size(75, 23);
			addButton.TabIndex = 0;
			addButton.Text = "<< &Add";
			addButton.Click += new System.EventHandler(addButton_Click);
			// 
			// panel3
			// 
			panel3.Controls.Add(fieldList);
			panel3.Controls.Add(label2);
			panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			panel3.Location = new System.Drawing.Point(368, 7);
			panel3.Name = "panel3";
			panel3.Size = new System.Drawing.Size(218, 271);
			panel3.TabIndex = 2;
			// 
			// fieldList
			// 
			fieldList.Dock = System.Windows.Forms.DockStyle.Fill;
			fieldList.Location = new System.Drawing.Point(0, 16);
			fieldList.Name = "fieldList";
			fieldList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			fieldList.Size = new System.Drawing.Size(218, 251);
			fieldList.TabIndex = 1;
			fieldList.SelectedIndexChanged += new System.EventHandler(fieldList_SelectedIndexChanged);
			// 
			// label2
			// 
			label2.Dock = System.Windows.Forms.DockStyle.Top;
			label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			label2.Location = new System.Drawing.Point(0, 0);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(218, 16);
			label2.TabIndex = 0;
			label2.Text = "Available &fields:";
			// 
			// DefinitionPluginPage
			// 
			Controls.Add(panel3);
			Controls.Add(panel2);
			Controls.Add(panel1);
			Name = "DefinitionPluginPage";
			Padding = new System.Windows.Forms.Padding(14, 7, 14, 7);
			Size = new System.Drawing.Size(600, 285);
			panel1.ResumeLayout(false);
			panel2.ResumeLayout(false);
			panel3.ResumeLayout(false);
			ResumeLayout(false);

		}
		#endregion


		private void CreateTree()
		{
			definitionTree.Nodes.Clear();

			// Missing collections are created and written back to the builder here and in the
			// helpers below, so every node's Tag is a non-null collection that AfterSelect and the
			// button handlers cast without checks.
			if ( parent.EntryBuilder.Fields == null )
			{
				parent.EntryBuilder.Fields = new DescriptiveFields();
			}

			entryNode = new TreeNode("Entry level"); 
			entryNode.Tag = parent.EntryBuilder.Fields;
			definitionTree.Nodes.Add(entryNode);

			CreateFields(entryNode, parent.EntryBuilder.Fields );

			// The entry builder is given the definition builder's Indexes, and the index nodes are
			// built from that value.
			parent.EntryBuilder.Indexes = parent.DefinitionBuilder.Indexes;

			CreateIndexes(entryNode, parent.EntryBuilder.Indexes);
		}

		private void CreateFields( TreeNode parentNode, 
			DescriptiveFields fields )
		{
			foreach ( DescriptiveField field in fields )
			{
				if ( field.Fields == null )
				{
					field.Fields = new DescriptiveFields();
				}

				TreeNode node = new TreeNode( field.Label );
				node.Tag = field.Fields;
				
				// Linking the collection back to its owning field is what lets Remove find the
				// field to delete and lets AfterSelect enable Remove for field nodes.
				field.Fields.ParentField = field;

				parentNode.Nodes.Add(node);
				CreateFields(node, field.Fields);
			}
		}

		private void CreateIndexes( TreeNode parentNode, 
			Indexes indexes )
		{
			System.Collections.ArrayList indexNodeCollection =
				new System.Collections.ArrayList();

			foreach ( Index index in indexes )
			{
				if ( index.Fields == null )
				{
					index.Fields = new DescriptiveFields();
				}

				TreeNode node = new TreeNode( index.Label );
				node.Tag = index.Fields;
				indexNodeCollection.Add(node);

				parentNode.Nodes.Add(node);
				CreateFields(node, index.Fields);
				
				if ( index.Terms == null )
				{
					index.Terms = new Terms();
				}

				// An index always gets at least one term, because CreateTerms builds its single
				// Term node from terms[0] only; further terms get no node.
				if ( index.Terms.Count == 0 )
				{
					index.Terms.Add(new Term());
				}

				CreateTerms(node, index.Terms);
			}

			indexNodes = (TreeNode[])indexNodeCollection.ToArray(
				typeof(TreeNode));
		}

		private void CreateTerms( TreeNode parentNode, 
			Terms terms )
		{
			if ( terms[0].Fields == null )
			{
				terms[0].Fields = new DescriptiveFields();
			}

			System.Windows.Forms.TreeNode termNode = new TreeNode("Term");
			termNode.Tag = terms[0].Fields;
			parentNode.Nodes.Add( termNode );

			CreateFields( termNode, terms[0].Fields );
		}

		private bool IsIndexNode( TreeNode node )
		{
			foreach ( TreeNode indexNode in indexNodes )
			{
				if ( indexNode == node )
				{
					return true;
				}
			}

			return false;
		}

		private TreeNode GetTermNode( TreeNode node )
		{
			// Matches the child by the caption set in CreateTerms; returns null when there is
			// none, and InsertNode then appends.
			foreach ( TreeNode child in node.Nodes )
			{
				if ( child.Text == "Term" )
				{
					return child;
				}
			}

			return null;
		}

		private bool IsInSet( TreeNode node, TreeNode[] nodeSet )
		{
			for ( int index = 0; index < nodeSet.Length; ++index )
			{
				if ( node == nodeSet[index] )
				{
					return true;
				}
			}

			return false;
		}

		private void addButton_Click(object sender, System.EventArgs e)
		{
			InsertNodes(fieldList);
		}

		private void removeButton_Click(object sender, System.EventArgs e)
		{
			// Entry, index and Term nodes are structural and cannot be removed; only field nodes
			// get past these checks.
			if ( definitionTree.SelectedNode == entryNode )
			{
				return;
			}

			if ( IsIndexNode(definitionTree.SelectedNode ) )
			{
				return;
			}

			if ( definitionTree.SelectedNode.Text == "Term" )
			{
				return;
			}

			DescriptiveFields parentFields = 
				definitionTree.SelectedNode.Parent.Tag as DescriptiveFields; 
			DescriptiveFields curFields = 
				definitionTree.SelectedNode.Tag as DescriptiveFields; 

			// The selected collection points back at its field through ParentField, and that field
			// is taken out of the collection held by the parent node's Tag before the tree node
			// itself is dropped.
			parentFields.Remove( curFields.ParentField );
			definitionTree.SelectedNode.Remove();
		}

		private void InsertNodes( ListBox listBox )
		{
			TreeNode indexNode = null;
			// Picks the node new fields go in front of: for the root, the first index node keeps
			// entry fields above the indexes; for an index, its Term node keeps fields above the
			// term; for any other node it stays null, so fields are appended.
			if ( definitionTree.SelectedNode == entryNode )
			{
				indexNode = indexNodes[0];
			}
			else if ( IsIndexNode( definitionTree.SelectedNode ) )
			{
				indexNode = GetTermNode(definitionTree.SelectedNode);
			}

			for ( int index = 0; index < listBox.SelectedIndices.Count; ++index )
			{
				int itemIndex = listBox.SelectedIndices[index];
				string curText = (string)listBox.Items[itemIndex];
				DescriptiveFields curFields = 
					(DescriptiveFields)definitionTree.SelectedNode.Tag;

				// A field whose label already exists in the target collection is skipped, so
				// adding the same field twice has no effect. Example: with Note already under the
				// entry, selecting Note and Source adds only Source.
				if ( curFields[
						parent.DefinitionBuilder.DescriptiveFields[itemIndex]
						.Label] == null )
				{
					DescriptiveField field 
						= new DescriptiveField( 
						parent.DefinitionBuilder.
						DescriptiveFields[itemIndex] );
					// The new field gets its own empty child collection linked back to it, as
					// CreateFields sets up, so it can take sub-fields and be removed later.
					field.Fields = new DescriptiveFields();
					field.Fields.ParentField = field;
					curFields.Add(field);

					TreeNode newNode = InsertNode( 
						indexNode, curText, itemIndex );
					newNode.Tag = field.Fields;
					newNode.ForeColor = _FieldColor;
				}
			}

			definitionTree.SelectedNode.Expand();
		}

		private TreeNode InsertNode( TreeNode beforeNode, string curText, int curIndex )
		{
			TreeNode curNode = new TreeNode(curText);
			curNode.Text = curText;
			if ( beforeNode != null )
			{
				// Inserting at the reference node's index pushes it down by one, so each new field
				// lands just above it, in selection order.
				definitionTree.SelectedNode.Nodes.Insert( beforeNode.Index, curNode );
			}
			else
			{
				definitionTree.SelectedNode.Nodes.Add( curNode );
			}

			return curNode;
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			// The dialog gets the two current settings; they are written back only when it closes
			// with OK, so Cancel leaves the definition unchanged.
			AdvancedForm form = new AdvancedForm();
			form.KeepHistory = parent.Definition.KeepHistory;
			form.UseIndexLocale = parent.Definition.UseIndexLocale;

			if ( form.ShowDialog() == DialogResult.OK )
			{
				parent.Definition.KeepHistory = form.KeepHistory;
				parent.Definition.UseIndexLocale = form.UseIndexLocale;
			}
		}

		private void definitionTree_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			DescriptiveFields curFields = 
				(DescriptiveFields)e.Node.Tag; 

			// Remove is enabled only when the selected collection knows its owning field, which
			// this page sets on field nodes.
			removeButton.Enabled = curFields.ParentField != null;
		}

		private void fieldList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Add becomes enabled on the first selection change and stays enabled; with an empty
			// selection InsertNodes adds nothing.
			addButton.Enabled = true;
		}
	}
}
