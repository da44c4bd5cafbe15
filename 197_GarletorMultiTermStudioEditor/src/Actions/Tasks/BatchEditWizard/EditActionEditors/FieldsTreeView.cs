/*
 * Shows two checkbox trees side by side, one for the active termbase's languages and one for its
 * fields. Each tree's checks are read into dictionaries keyed by parent node text. PopulateFields
 * must run first, because it builds both trees and stores the termbase that Languages reads. One
 * AfterCheck handler keeps parents and children consistent. FillFields and FillLanguages restore a
 * saved selection, and the fields tree's back color serves as a mode flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.TMO.Interop;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard.EditActionEditors
{
    public partial class FieldsTreeView : UserControl
    {
        private Dictionary<string, List<string>> languages;
        private Dictionary<string, List<string>> fields;
        /// <summary>
        /// List of the current parent during a CheckedNodes walk; each leaf is appended to
        /// whichever list was set last.
        /// </summary>
        private List<string> existing;

        /// <summary>The active termbase, whose fields and languages the trees list.</summary>
        private Garletor.MultiTerm.Core.Common.DataContainers.TermbaseStatus termbase;

        public FieldsTreeView()
        {
            InitializeComponent();
            this._languagesTreeView.AfterCheck += HandleOnTreeViewAfterCheck;
            this._fieldsTreeView.AfterCheck += HandleOnTreeViewAfterCheck;
        }
        
        /// <summary>
        /// Programmatic check changes arrive with TreeViewAction.Unknown, so only a user click
        /// cascades down to descendants. The parent updates run for both kinds of change.
        /// </summary>
        private void HandleOnTreeViewAfterCheck(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Parent != null)
            {
                if (!e.Node.Checked)
                {
                    // This re-enters the handler for the parent but leaves the parent's other
                    // children as they are.
                    e.Node.Parent.Checked = false;
                    
                }
                else
                {                    
                    this.CheckAllTreeNodes(e.Node); 
                }
            }
            if (e.Action != TreeViewAction.Unknown)
            {
                this.CheckTreeViewNode(e.Node, e.Node.Checked);
            }
        }

        /// <summary>
        /// Nests each MtFieldLevel node under the previous one, in Enum.GetValues order, and gives
        /// it that level's fields of type fieldType as leaves. A level's leaves precede the next
        /// level node, which CheckedNodes relies on.
        /// </summary>
        public void PopulateFields(MtFieldType fieldType)
        {
            TreeNode node = null;
            termbase = MultiTermServices.TermbaseService.ActiveTermbase;
            Indexes indexes = termbase.Termbase.Definition.Indexes;
            DescriptiveFields fields = termbase.Termbase.Definition.Fields;
            IndexesPermissions permissions = termbase.Termbase.AccessPermissions.IndexesPermissions;
            ImageList imagelist = new ImageList();
            imagelist.Images.AddStrip(PluginResources.Tree_Icons);
            _fieldsTreeView.ImageList = imagelist;
            
            // On an empty tree TopNode is null, so the first level becomes the root.
            node = _fieldsTreeView.TopNode;
            foreach (MtFieldLevel fieldLevel in Enum.GetValues(typeof(MtFieldLevel)))
            {
                String text = GetNodeText(fieldLevel);
                TreeNode newNode;
                    if (node != null)
                    {
                        newNode = node.Nodes.Add(text);
                        node = newNode;
                    }
                    else
                    {
                    newNode = this._fieldsTreeView.Nodes.Add(text);
                }
                    node = newNode;
                    node.ImageIndex = node.SelectedImageIndex = SelectImageField(text);
                    // The Tag lets CheckedNodes tell childless level nodes from field leaves.
                    node.Tag = fieldLevel;

                    // Without entry-level write permission the entry node is still added, but it
                    // gets no leaves.
                    if (termbase.Termbase.AccessPermissions.EntryLevelWrite || !(text == PluginResources.Level_Entry))
                {
                    // fields starts as the entry fields. The index and term levels switch to the
                    // first index's collections, and with no indexes the previous collection
                    // stays.
                    switch (fieldLevel)
                    {
                        case MtFieldLevel.mtIndexLevel:
                            if (indexes.Count != 0)
                            {
                                fields = indexes[0].Fields;
                            }
                            break;
                        case MtFieldLevel.mtTermLevel:
                            if (indexes.Count != 0)
                            {
                                fields = indexes[0].TermFields;
                            }
                            break;
                        case MtFieldLevel.mtEntryLevel:
                            break;
                    }

                    foreach (DescriptiveField field in fields)
                    {
                        if (field.Type != MtFieldType.mtMultiMediaFile)
                        {
                            if (field.Type == fieldType)
                            {
                                node.Nodes.Add(field.Label);
                            }
                        }
                    }
                }
            }
            //making available the Term [Content] field for the replacement
            if (fieldType == MtFieldType.mtString)
            {
                // node is now the last level in the chain.
                node.Nodes.Add(PluginResources.Term_Content_Name);
            }
            _fieldsTreeView.ExpandAll();

            //populate the TreeView with nodes for all the languages
            _languagesTreeView.ImageList = imagelist;
            _languagesTreeView.ImageIndex = 5;
            _languagesTreeView.SelectedImageIndex = 5;
            node = _languagesTreeView.Nodes.Add(PluginResources.Language_All);
            node.Nodes.Add(PluginResources.Language_Source);
            node.Nodes.Add(PluginResources.Language_Target);

            // Permissions and indexes are matched by position, and only writable languages are
            // added next to the Source and Target placeholders.
            for (int i = 0; i < permissions.Count; i++)
            {
                if (permissions[i].Write)
                {
                    node.Nodes.Add(indexes[i].Label);
                }
            }
            _languagesTreeView.ExpandAll();
        }

        private static string GetNodeText(MtFieldLevel fieldLevel)
        {
            if (fieldLevel == MtFieldLevel.mtEntryLevel)
            {
                return PluginResources.Level_Entry;
            }
            else if (fieldLevel == MtFieldLevel.mtIndexLevel)
            {
                return PluginResources.Level_Index;
            }
            else
            {
                return PluginResources.Level_Term;
            }
        }

        /// <summary>
        /// Positions in the icon strip; unmatched text gets image 0.
        /// </summary>
        private int SelectImageField(string text)
        {
            if (text == PluginResources.Level_Entry)
            {
                return 2;
            }
            else if (text == PluginResources.Level_Index)
            {
                return 5;
            }
            else if (text == PluginResources.Level_Term)
            {
                return 6;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// While the fields tree is MenuBar, CheckedNodes counts every leaf of either tree as
        /// selected, whatever its check.
        /// </summary>
        public void BackColorChange()
        {
            Color color = SystemColors.Window;
            this._fieldsTreeView.BackColor = (this._fieldsTreeView.BackColor == color) ? SystemColors.MenuBar : color;
            this._languagesTreeView.BackColor = this._fieldsTreeView.BackColor;
        }

        /// <summary>
        /// Example: with Source and English checked and English as the source language, the All
        /// list ends as English alone.
        /// </summary>
        public Dictionary<string, List<string>> Languages()
        {
            languages = new Dictionary<string, List<string>>();
            this.CheckedNodes(this._languagesTreeView.Nodes[0], languages);
            TermBaseLanguage(PluginResources.Language_Source, termbase.Source.Language);
            TermBaseLanguage(PluginResources.Language_Target, termbase.Target.Language);
            return languages;
        }

        /// <summary>
        /// A placeholder is replaced only if the real language is a node under All; otherwise it is
        /// dropped. A language already listed is not added twice.
        /// </summary>
        private void TermBaseLanguage(string language, string termbaseLanguage)
        {
            if (languages[PluginResources.Language_All].Contains(language))
            {
                languages[PluginResources.Language_All].Remove(language);
                if (languages[PluginResources.Language_All].Contains(termbaseLanguage))
                {
                    return;
                }
                foreach (TreeNode node in this._languagesTreeView.Nodes[0].Nodes)
                {
                    if (node.Text == termbaseLanguage)
                    {
                        languages[PluginResources.Language_All].Add(termbaseLanguage);
                    }
                }
            }
        }

        public Dictionary<string, List<string>> Fields()
        {
            fields = new Dictionary<string, List<string>>();
            this.CheckedNodes(this._fieldsTreeView.Nodes[0], fields);
            return fields;
        }

        private void CheckedNodes(TreeNode node, Dictionary<string, List<string>> fieldsColection)
        {
            // Only nodes with children open a list, and a key seen before reuses its list.
            if (node.Nodes.Count != 0 && !(fieldsColection.TryGetValue(node.Text, out existing)))
            {               
                existing = new List<string>();  
                fieldsColection[node.Text] = existing;
            }

            // The Tag test skips level nodes that got no fields. Duplicate labels are added twice.
            if ((this._fieldsTreeView.BackColor == SystemColors.MenuBar || node.Checked) && node.Nodes.Count == 0 && node.Tag == null)
            {
                existing.Add(node.Text);
            }

            foreach (TreeNode childNode in node.Nodes)
            {
                this.CheckedNodes(childNode, fieldsColection);
            }
        }
        
        internal void FillFields(Dictionary<string, List<string>> value)
        {
             this.FillCheckNodes(this._fieldsTreeView.Nodes[0], value);
        }

        internal void FillLanguages(Dictionary<string, List<string>> value)
        {
            this.FillCheckNodes(this._languagesTreeView.Nodes[0], value);
        }

        /// <summary>
        /// A parent text missing from the dictionary throws KeyNotFoundException. Lists from
        /// Languages hold real language names, so Source and Target are checked only if those texts
        /// are listed.
        /// </summary>
        private void FillCheckNodes(TreeNode node, Dictionary<string, List<string>> list)
        {
            if (node.Nodes.Count == 0 && list[node.Parent.Text].Contains(node.Text))
            {
                // This is a programmatic change, so parents get checked but the check does not
                // cascade down.
                node.Checked = true;
            }
            foreach (TreeNode childNode in node.Nodes)
            {
                this.FillCheckNodes(childNode, list);
            }
        }

        private void CheckTreeViewNode(TreeNode node, bool isChecked)
        {
            foreach (TreeNode childNode in node.Nodes)
            {
                childNode.Checked = isChecked;
                if (childNode.Nodes.Count != 0)
                {
                    this.CheckTreeViewNode(childNode, isChecked);
                }
            }
        }
        
        /// <summary>
        /// The parent is checked only when every sibling, this node included, is checked.
        /// </summary>
        private void CheckAllTreeNodes(TreeNode treeNode)
        {
            foreach (TreeNode tn in treeNode.Parent.Nodes)
            {
                //if any node is not checked, exit
                if (!tn.Checked) 
                {
                    return;
                }
            }
            treeNode.Parent.Checked = true;
        }
    }
}
