/*
 * Wizard page where the user builds the termbase entry structure as a tree: an "Entry level" root,
 * index nodes beneath it, each ending in a "Term" node, and descriptive fields copied in from the
 * list on the right. LoadFromSession rebuilds the tree from parent.Definition.DefinitionTree
 * through LoadDefinitionTree, LoadFields, LoadIndexes and LoadTerm, which also set entryNode and
 * indexNodes. OnShow refills the field list from parent.DefinitionBuilder, and the Add and Remove
 * buttons edit the tree in place. OnNext writes the tree back into a new DataHelper through the
 * matching Save methods, stores it on the definition and calls Create. entryNode and indexNodes
 * are the shared state that the edit and save methods use to tell structural nodes from field
 * nodes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Garletor.MultiTerm.Convert.Wizard;
using Garletor.MultiTerm.Convert.Builders;
using TermbaseDefinition = Garletor.MultiTerm.Convert.Builders.TermbaseDefinition;

namespace Garletor.MultiTerm.Convert.Plugins.SpreadSheet.Gui
{
    [HelpAttribute(110, "MTMultiTerm_Convert_Wizard_Creating_the_Entry_Structure")]
    internal class DefinitionPluginPage : WizardPage
    {
        #region Constructor
        /// <summary>
        /// Keeps the wizard owner, whose Definition, DefinitionBuilder and ConversionDefinition the
        /// page reads and writes, and registers the form for localization once its controls exist.
        /// </summary>
        public DefinitionPluginPage(SpreadSheetToMtiX parent)
        {
            this.parent = parent;
            InitializeComponent();

            Garletor.MultiTerm.Convert.Utility.Localization.AddLocalizableForm(this);
        }
        #endregion

        #region Init
        public override void Init()
        {
            base.Init();

            Title = Garletor.MultiTerm.Convert.Utility.Localization.GetString("definitionPageTitle");
            Description = Garletor.MultiTerm.Convert.Utility.Localization.GetString("definitionPageDescription");
        }
        #endregion

        #region OnShow
        public override void OnShow()
        {
            base.OnShow();

            // The owner is notified before the page reads DefinitionBuilder and the tree.
            parent.OnDefinitionPageShow();

            // The list is rebuilt on every show, so a field's position here matches its position
            // in DescriptiveFields; addButton_Click stores that position as the node Tag, e.g. the
            // third descriptive field gets Tag 2.
            fieldsList.Items.Clear();

            TermbaseDefinition.Builder builder = parent.DefinitionBuilder;
            for (int i = 0; i < builder.DescriptiveFields.Count; i++)
            {
                fieldsList.Items.Add(builder.DescriptiveFields[i].Label);
            }

            // Nodes[0] needs a root node already in the tree; LoadDefinitionTree adds it as "Entry
            // level".
            definitionTree.SelectedNode = definitionTree.Nodes[0];

            if (fieldsList.Items.Count > 0)
            {
                // Selecting the first field raises SelectedIndexChanged, which sets the Add button
                // state; an empty list leaves nothing selected.
                fieldsList.SelectedIndex = 0;
            }

            definitionTree.ExpandAll();
        }
        #endregion

        #region LoadFromSession
        /// <summary>
        /// Replaces the whole tree with the one stored in the definition, resetting entryNode and
        /// indexNodes.
        /// </summary>
        public void LoadFromSession()
        {
            LoadDefinitionTree(parent.Definition.DefinitionTree);
        }
        #endregion

        #region OnNext
        public override bool OnNext()
        {
            // The tree is serialized into a fresh DataHelper and assigned before Create runs, so
            // Create sees the structure as edited on this page.
            Garletor.MultiTerm.Convert.Utility.DataHelper h = new Garletor.MultiTerm.Convert.Utility.DataHelper();
            SaveDefinitionTree(h);
            parent.Definition.DefinitionTree = h;

            parent.Definition.Create();

            return true;
        }
        #endregion

        #region DefinitionTree / EntryNode / IndexNodes
        public TreeView DefinitionTree
        {
            get { return this.definitionTree; }
        }

        /// <summary>
        /// Exposed so the owner can read or replace the structural nodes; replacing them changes
        /// which nodes Add, Remove and the Save methods treat as entry and index nodes.
        /// </summary>
        public TreeNode EntryNode
        {
            get { return this.entryNode; }
            set { entryNode = value; }
        }

        public TreeNode[] IndexNodes
        {
            get { return indexNodes; }
            set { indexNodes = value; }
        }
        #endregion

        #region InitializeComponent
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.definitionTree = new System.Windows.Forms.TreeView();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.button2 = new System.Windows.Forms.Button();
            this.addButton = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.fieldsList = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            //
            // panel1
            //
            this.panel1.Controls.Add(this.definitionTree);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(14, 7);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(233, 271);
            this.panel1.TabIndex = 0;
            //
            // definitionTree
            //
            this.definitionTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.definitionTree.FullRowSelect = true;
            this.definitionTree.HideSelection = false;
            this.definitionTree.Location = new System.Drawing.Point(0, 16);
            this.definitionTree.Name = "definitionTree";
            this.definitionTree.Size = new System.Drawing.Size(233, 255);
            this.definitionTree.TabIndex = 1;
            this.definitionTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.definitionTree_AfterSelect);
            //
            // label1
            //
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(233, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "&Entry definition:";
            //
            // panel2
            //
            this.panel2.Controls.Add(this.button2);
            this.panel2.Controls.Add(this.addButton);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(247, 7);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(121, 271);
            this.panel2.TabIndex = 1;
            //
            // button2
            //
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button2.Location = new System.Drawing.Point(23, 45);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 1;
            this.button2.Text = "&Remove >>";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            //
            // addButton
            //
            this.addButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.addButton.Location = new System.Drawing.Point(23, 16);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(75, 23);
            this.addButton.TabIndex = 0;
            this.addButton.Text = "<< &Add";
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            //
            // panel3
            //
            this.panel3.Controls.Add(this.fieldsList);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(368, 7);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(218, 271);
            this.panel3.TabIndex = 2;
            //
            // fieldsList
            //
            this.fieldsList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fieldsList.Location = new System.Drawing.Point(0, 16);
            this.fieldsList.Name = "fieldsList";
            this.fieldsList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.fieldsList.Size = new System.Drawing.Size(218, 251);
            this.fieldsList.TabIndex = 1;
            this.fieldsList.SelectedIndexChanged += new System.EventHandler(this.fieldsList_SelectedIndexChanged);
            //
            // label2
            //
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(218, 16);
            this.label2.TabIndex = 0;
            this.label2.Text = "Available &fields:";
            //
            // DefinitionPluginPage
            //
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "DefinitionPluginPage";
            this.Padding = new System.Windows.Forms.Padding(14, 7, 14, 7);
            this.Size = new System.Drawing.Size(600, 285);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region addButton_Click
        private void addButton_Click(object sender, System.EventArgs e)
        {
            // refNode decides where new fields go so they stay ahead of structural children:
            // before the first index node when the entry is selected, before the Term node when an
            // index is selected, otherwise at the end.
            TreeNode refNode = null;
            if (definitionTree.SelectedNode == entryNode)
            {
                refNode = indexNodes[0];
            }
            else if (IsIndexNode(definitionTree.SelectedNode))
            {
                refNode = GetTermNode(definitionTree.SelectedNode);
            }

            for (int i = 0; i < fieldsList.SelectedIndices.Count; i++)
            {
                int index = fieldsList.SelectedIndices[i];
                string fieldName = (string)fieldsList.Items[index];

                foreach (TreeNode node in definitionTree.SelectedNode.Nodes)
                {
                    // A selected label already present under the target node ends the whole
                    // handler, so the remaining selected fields are not added and the node is not
                    // expanded.
                    if (node.Text == fieldName) return;
                }

                TreeNode n = new TreeNode(fieldName);
                // Tag holds the field's position in fieldsList; it marks the node as a removable
                // field and is written out as the "tag" property by SaveFields.
                n.Tag = index;
                n.ForeColor = _FieldColor;
                if (refNode != null)
                {
                    // Inserting at refNode.Index each time keeps selection order, because refNode
                    // moves down with each insert: with children [A, I1, I2] and refNode I1, X
                    // goes to position 1, I1 moves to 2, then Y goes to 2, giving [A, X, Y, I1,
                    // I2].
                    definitionTree.SelectedNode.Nodes.Insert(refNode.Index, n);
                }
                else
                {
                    definitionTree.SelectedNode.Nodes.Add(n);
                }
            }

            definitionTree.SelectedNode.Expand();
        }
        #endregion


        #region button2_Click
        private void button2_Click(object sender, System.EventArgs e)
        {
            // Entry, index and Term nodes form the fixed structure and cannot be removed; removing
            // a field node takes its children with it.
            if (definitionTree.SelectedNode == entryNode) return;
            if (IsIndexNode(definitionTree.SelectedNode)) return;
            if (definitionTree.SelectedNode.Text == "Term") return;

            definitionTree.SelectedNode.Remove();
        }
        #endregion


        #region IsIndexNode
        /// <summary>
        /// Compares by reference against indexNodes, so only nodes created by LoadIndexes count,
        /// not nodes that merely share an index label.
        /// </summary>
        private bool IsIndexNode(TreeNode node)
        {
            foreach (TreeNode n in indexNodes)
            {
                if (n == node)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region GetTermNode
        /// <summary>
        /// Returns the first direct child labelled exactly "Term", or null when none exists; the
        /// match is by text, not by reference.
        /// </summary>
        private TreeNode GetTermNode(TreeNode node)
        {
            foreach (TreeNode n in node.Nodes)
            {
                if (n.Text == "Term")
                {
                    return n;
                }
            }
            return null;
        }
        #endregion


        #region IsInSet
        private bool IsInSet(TreeNode node, TreeNode[] nodeSet)
        {
            for (int i = 0; i < nodeSet.Length; i++)
            {
                if (node == nodeSet[i])
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region Load/Save Fields
        /// <summary>
        /// Rebuilds child nodes from the "fields" property, one per key in enumeration order, and
        /// recurses so fields nested under fields come back at any depth. Loaded nodes get a Tag
        /// but not the green colour that addButton_Click gives.
        /// </summary>
        private void LoadFields(Garletor.MultiTerm.Convert.Utility.DataHelper dataHelper, TreeNode parentNode)
        {
            Garletor.MultiTerm.Convert.Utility.DataHelper fields;
            dataHelper.GetProperty("fields", out fields);

            foreach (string fieldKey in fields)
            {
                Garletor.MultiTerm.Convert.Utility.DataHelper field;
                fields.GetProperty(fieldKey, out field);
                string label;
                field.GetProperty("label", out label);
                int index;
                field.GetProperty("tag", out index);

                TreeNode fieldNode = new TreeNode(label);
                fieldNode.Tag = index;
                parentNode.Nodes.Add(fieldNode);

                LoadFields(field, fieldNode);
            }
        }

        /// <summary>
        /// Writes each field child of parentNode, with its label, its Tag as a string and its own
        /// children, under a "fields" property. Index and Term nodes are skipped because
        /// SaveIndexes and SaveTerm write them. Keys use the child's position, so children [A, B,
        /// Term] give field0 and field1, unique under one parent.
        /// </summary>
        private void SaveFields(Garletor.MultiTerm.Convert.Utility.DataHelper dataHelper, TreeNode parentNode)
        {
            Garletor.MultiTerm.Convert.Utility.DataHelper fields = new Garletor.MultiTerm.Convert.Utility.DataHelper();

            for (int i = 0; i < parentNode.Nodes.Count; i++)
            {
                TreeNode node = parentNode.Nodes[i];
                if (IsInSet(node, indexNodes) || node == GetTermNode(parentNode))
                {
                    // skip
                    continue;
                }

                Garletor.MultiTerm.Convert.Utility.DataHelper field = new Garletor.MultiTerm.Convert.Utility.DataHelper();
                field.SetProperty("label", node.Text);
                // Every saved field node must carry an int Tag for this cast.
                field.SetProperty("tag", ((int)node.Tag).ToString());

                SaveFields(field, node);

                fields.SetProperty("field" + i.ToString(), field);
            }

            dataHelper.SetProperty("fields", fields);
        }

        #endregion

        #region Load/Save Indexes
        /// <summary>
        /// Each stored index becomes a child of entryNode with its fields first and its Term node
        /// last, the same order addButton_Click keeps; the new nodes then replace indexNodes.
        /// </summary>
        private void LoadIndexes(Garletor.MultiTerm.Convert.Utility.DataHelper dataHelper, TreeNode parentNode)
        {
            Garletor.MultiTerm.Convert.Utility.DataHelper indexes;
            dataHelper.GetProperty("indexes", out indexes);

            System.Collections.ArrayList list = new System.Collections.ArrayList();
            foreach (string indexKey in indexes)
            {
                Garletor.MultiTerm.Convert.Utility.DataHelper index;
                indexes.GetProperty(indexKey, out index);

                string label;
                index.GetProperty("label", out label);

                TreeNode node = new TreeNode(label);
                list.Add(node);
                entryNode.Nodes.Add(node);

                LoadFields(index, node);

                LoadTerm(index, node);
            }

            indexNodes = (TreeNode[])list.ToArray(typeof(TreeNode));
        }

        /// <summary>
        /// Only children found in indexNodes are written; field children of the entry node are left
        /// to SaveFields.
        /// </summary>
        private void SaveIndexes(Garletor.MultiTerm.Convert.Utility.DataHelper dataHelper, TreeNode parentNode)
        {
            Garletor.MultiTerm.Convert.Utility.DataHelper indexes = new Garletor.MultiTerm.Convert.Utility.DataHelper();

            for (int i = 0; i < parentNode.Nodes.Count; i++)
            {
                TreeNode node = parentNode.Nodes[i];
                if (!IsInSet(node, indexNodes))
                {
                    // skip
                    continue;
                }

                Garletor.MultiTerm.Convert.Utility.DataHelper index = new Garletor.MultiTerm.Convert.Utility.DataHelper();
                index.SetProperty("label", node.Text);

                SaveFields(index, node);

                SaveTerm(index, node);

                indexes.SetProperty(null, index);
            }

            dataHelper.SetProperty("indexes", indexes);
        }
        #endregion

        #region Load/Save Term
        /// <summary>
        /// The Term node is added after the index's fields and gets no Tag, so Remove stays
        /// disabled for it.
        /// </summary>
        private void LoadTerm(Garletor.MultiTerm.Convert.Utility.DataHelper dataHelper, TreeNode parentNode)
        {
            TreeNode termNode = parentNode.Nodes.Add("Term");

            Garletor.MultiTerm.Convert.Utility.DataHelper term;
            dataHelper.GetProperty("term", out term);

            LoadFields(term, termNode);
        }

        /// <summary>
        /// Term fields go under their own "term" property, mirroring LoadTerm.
        /// </summary>
        private void SaveTerm(Garletor.MultiTerm.Convert.Utility.DataHelper dataHelper, TreeNode parentNode)
        {
            TreeNode termNode = GetTermNode(parentNode);

            Garletor.MultiTerm.Convert.Utility.DataHelper term = new Garletor.MultiTerm.Convert.Utility.DataHelper();
            SaveFields(term, termNode);

            dataHelper.SetProperty("term", term);
        }
        #endregion

        #region Save/Load
        /// <summary>
        /// Entry fields and indexes go into the same helper, under "fields" and "indexes"; the
        /// conversion definition is then flagged to load from session.
        /// </summary>
        private void SaveDefinitionTree(Garletor.MultiTerm.Convert.Utility.DataHelper treeHelper)
        {
            SaveFields(treeHelper, entryNode);
            SaveIndexes(treeHelper, entryNode);

            parent.ConversionDefinition.LoadFromSession = true;
        }

        /// <summary>
        /// Clearing drops the old nodes, then the root is recreated so entryNode refers to the new
        /// tree before fields and indexes are attached.
        /// </summary>
        private void LoadDefinitionTree(Garletor.MultiTerm.Convert.Utility.DataHelper treeHelper)
        {
            definitionTree.Nodes.Clear();
            entryNode = definitionTree.Nodes.Add("Entry level");
            LoadFields(treeHelper, entryNode);
            LoadIndexes(treeHelper, entryNode);
        }
        #endregion

        #region definitionTree_AfterSelect
        private void definitionTree_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // Only nodes with a Tag, that is field nodes, enable Remove; entry, index and Term
            // nodes are created without one.
            button2.Enabled = e.Node.Tag != null;
        }
        #endregion

        #region fieldList_SelectedIndexChanged
        private void fieldsList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Add is enabled for a non-empty selection unless any selected label is blank.
            addButton.Enabled = fieldsList.SelectedIndices.Count > 0;

            for (int i = 0; i < fieldsList.SelectedIndices.Count; i++)
            {
                int index = fieldsList.SelectedIndices[i];
                string fieldName = (string)fieldsList.Items[index];

                if ("" == fieldName)
                {
                    addButton.Enabled = false;
                    return;
                }
            }
        }
        #endregion



        #region Data
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TreeView definitionTree;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListBox fieldsList;
        private System.Windows.Forms.Button addButton;
        private System.Windows.Forms.Button button2;

        /// <summary>
        /// Owner holding the definition, builder and session data this page reads and writes.
        /// </summary>
        private SpreadSheetToMtiX parent;
        /// <summary>
        /// Root of the tree, set by LoadDefinitionTree.
        /// </summary>
        private System.Windows.Forms.TreeNode entryNode;
        /// <summary>
        /// Index nodes in load order; IsIndexNode and the Save methods compare against these
        /// references.
        /// </summary>
        private System.Windows.Forms.TreeNode[] indexNodes;
        /// <summary>
        /// Colour for field nodes added with the Add button.
        /// </summary>
        private System.Drawing.Color _FieldColor = System.Drawing.Color.Green;
        #endregion
    }
}
