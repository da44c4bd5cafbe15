/*
 * Base for the two hit list preview view models, each owning a WinForms MultiFontTree filled with
 * sample nodes that reflect the parent view model's current flags and fonts. UpdatePreview reloads
 * the four fonts into a HitListResourceProvider and clears the tree. The subclass then rebuilds it
 * through BuildTreeNodes using the protected helpers here, and nodes are expanded according to
 * ExpandFields. Each node made by AppendNode carries its PreviewNodeType in Tag, which ExpandTree
 * uses to keep field and translation nodes collapsed.
 */
using System.Text;
using System.Windows.Forms;
using Garletor.Desktop.Platform.MVVM;
using Garletor.TranslationStudio.Terminology.HitList;

namespace Garletor.TranslationStudio.Editor.Terminology.HitListSettings
{
    internal abstract class PreviewHitListViewModel:ViewModelBase
    {
        protected static string[] TermbaseLabels = new []{"Termbase 1","Termbase 2"};
        protected static string[] TermLabels = new[] { "Term 1", "Term 2" };
        protected static string[] TranslationLabels = new[] { "Translation" };
        
        /// <summary>
        /// Internal so that PreviewHitListControl can host this same tree instance.
        /// </summary>
        internal MultiFontTree _tree;
        protected HitListSettingsViewModel _parentViewModel;

        protected readonly HitListResourceProvider _hitListResourceProvider;

        internal abstract string TreeName { get; }
        protected abstract void BuildTreeNodes();

        /// <summary>
        /// Constructs the WPF HitList preview tree
        /// </summary>
        /// <param name="parentViewModel"></param>
        protected PreviewHitListViewModel(HitListSettingsViewModel parentViewModel)
        {
            _parentViewModel = parentViewModel;

            _hitListResourceProvider = new HitListResourceProvider();
            _hitListResourceProvider.LoadFromSettings(_parentViewModel.HitListSettings);

            // TreeName is abstract and read from this base constructor. A subclass's
            // implementation therefore runs before that subclass's own constructor body and must
            // not depend on it.
            _tree = InitializeHitList(TreeName);
        }

        private static MultiFontTree InitializeHitList(string treeName)
        {
            return new MultiFontTree
            {
                Name = treeName,
                DrawMode = TreeViewDrawMode.OwnerDrawText,
                FullRowSelect = true,
                HideSelection = false,
                ShowLines = false
            };
        }

        /// <summary>
        /// Updates the WPF HitList preview tree
        /// </summary>
        internal void UpdatePreview()
        {
            // Takes the fonts from the parent view model rather than from HitListSettings, so
            // unsaved edits are shown.
            _hitListResourceProvider.LoadFromSettings(
                _parentViewModel.TermbaseFont, 
                _parentViewModel.SourceFont, 
                _parentViewModel.TargetFont, 
                _parentViewModel.FieldFont);
            
            _tree.DrawMode = TreeViewDrawMode.Normal;
            _tree.Nodes.Clear();

            // The tree's base font is the provider's LargestFont and its default text colour is
            // the source colour. Each node then sets its own font and colour.
            _tree.Font = _hitListResourceProvider.LargestFont;
            _tree.ForeColor = _hitListResourceProvider.Source.Color;

            _tree.ShowPlusMinus = _parentViewModel.ShowPlusMinus;

            //draw the tree
            _tree.BeginUpdate();
            BuildTreeNodes();
            _tree.EndUpdate();
            _tree.AdjustHeight();

            // expand nodes as necessary
            if (_parentViewModel.ExpandFields)
            {
                _tree.ExpandAll();
            }
            else
            {
                ExpandTree(_tree.Nodes);
            }

            _tree.DrawMode = TreeViewDrawMode.OwnerDrawText;
        }

        private static void ExpandTree(TreeNodeCollection list)
        {
            if (list == null || list.Count == 0)
            {
                return;
            }

            foreach (TreeNode node in list)
            {
                // Recursion stops at any node with no Tag or tagged Field or TargetTerm, so those
                // stay collapsed together with their children. For example, for a term with a
                // Fields child and a Translation child, the term opens but neither child does.
                if (node.Tag != null && ((PreviewNodeType)node.Tag != PreviewNodeType.Field && (PreviewNodeType)node.Tag != PreviewNodeType.TargetTerm))
                {
                    node.Expand();
                    ExpandTree(node.Nodes);
                }
            }
        }

        /// <summary>
        /// Adds fields node and all its children to the supplied tree node - if necessary
        /// </summary>
        /// <param name="sourceTermNode"></param>
        protected void AppendSourceFields(TreeNode sourceTermNode)
        {
            // Adds a Fields node under the term. In compact mode AppendFieldsNode instead puts the
            // sample values as extra text on the term itself, which leaves that Fields node
            // without children.
            if (_parentViewModel.ShowTermFields)
            {
                var fields = AppendNode(sourceTermNode.Nodes, "Fields", PreviewNodeType.Field, _hitListResourceProvider.Field);
                AppendFieldsNode(sourceTermNode, fields);
            }
        }

        /// <summary>
        /// Adds target nodes and all their children to the supplied tree node - if necessary
        /// </summary>
        /// <param name="sourceTermNode"></param>
        protected void AppendTargetNodes(TreeNode sourceTermNode)
        {
            // ShowTranslationFields is consulted only when ShowTranslation is on, and each
            // translation gets its own sample fields.
            if (_parentViewModel.ShowTranslation)
            {
                foreach (var translationLabel in TranslationLabels)
                {
                    var translation = AppendNode(sourceTermNode.Nodes, translationLabel, PreviewNodeType.TargetTerm,
                        _hitListResourceProvider.Target);
                    if (_parentViewModel.ShowTranslationFields)
                    {
                        AppendFieldsNode(translation, translation);
                    }
                }
            }
        }

        /// <summary>
        /// Construct termbase label string.
        /// </summary>
        protected static string CreateTermbaseLabel(bool showTermbase, bool showLanguage, string termbase, string index, bool forceTermbase)
        {
            // For example, with showTermbase and showLanguage true, termbase "Termbase 1" and
            // index "2", the label is "  Termbase 1, 2". With showTermbase and forceTermbase false
            // it is "  2", and with all flags false it is just two spaces. The comma appears only
            // when both parts are present.
            var label = new StringBuilder();
            label.Append("  ")
                .AppendIf(() => showTermbase || forceTermbase, termbase)
                .AppendIf(() => (showTermbase || forceTermbase) && showLanguage, ", ")
                .AppendIf(() => showLanguage, index);
            return label.ToString();
        }

        /// <summary>
        /// AppendFieldsNode - add [term] - fields or just a termbase tree
        /// node if indicated. Also, it allows choice of compact style.
        /// </summary>
        /// <param name="languageNode"></param>
        /// <param name="parentNode"></param>
        protected void AppendFieldsNode(TreeNode languageNode, TreeNode parentNode)
        {
            // Compact mode appends one line of sample values to languageNode's text in the field
            // font and colour, and ignores parentNode. Otherwise parentNode gets the children
            // "Field 1, value 1" and "Field 2, value 2".
            if (_parentViewModel.CompactFields)
            {
                var text = "  value 1, value 2";
                
                _tree.AddAdditionalText(languageNode, text, _hitListResourceProvider.Field.Font, _hitListResourceProvider.Field.Color);
            }
            else
            {
                for (var i = 1; i < 3; i++)
                {
                    var fieldLabel = $"Field {i}, value {i}";
                    AppendNode(parentNode.Nodes, fieldLabel, PreviewNodeType.Field, _hitListResourceProvider.Field);
                }
            }
        }

        /// <summary>
        /// Used to add any node to a tree
        /// </summary>
        /// <returns>The newly added node</returns>
        protected static TreeNode AppendNode(TreeNodeCollection parentList, string nodeLabel, PreviewNodeType nodeType, HitListResourceProvider.HitListResource resource)
        {
            // Each node gets its resource's font and colour and its type in Tag, which ExpandTree
            // relies on. The node is returned so callers can nest further nodes under it.
            var child = new TreeNode(nodeLabel)
            {
                NodeFont = resource.Font,
                ForeColor = resource.Color,
                Tag = nodeType
            };

            parentList.Add(child);

            return child;
        }
    }
}
