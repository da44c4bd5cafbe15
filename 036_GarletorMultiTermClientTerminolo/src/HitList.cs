using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Client.UI.HitList;
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.TMO.Interop;

namespace Garletor.MultiTerm.Client.Terminology.UI
{
    /// <summary>
    /// The hits of a search: each term in the term font and colour, with its termbase, its translation in the target
    /// index and the fields of each that the settings choose (after it, or a node each under it) when they ask for
    /// them. Choosing a hit asks for its entry's window; a right click asks for the shortcut menu of the hit under the
    /// pointer.
    /// </summary>
    public class HitList : UserControl
    {
        public delegate void RightClickHandler(ITermHit hit);

        public delegate void OpenWindowRequestHandler(ITermHit term, bool newWindow);

        private readonly MultiFontTree _Tree = new MultiFontTree();
        private readonly List<ITermHit> _Hits = new List<ITermHit>();
        private IHitListSettings _Settings = new HitListSettings();
        private bool _Filling;

        public event RightClickHandler RightClick;

        public event OpenWindowRequestHandler OpenWindowRequest;

        public HitList()
        {
            _Tree.Dock = DockStyle.Fill;
            _Tree.BorderStyle = BorderStyle.None;
            _Tree.AfterSelect += Tree_AfterSelect;
            _Tree.NodeMouseDoubleClick += Tree_NodeMouseDoubleClick;
            _Tree.MouseDown += Tree_MouseDown;
            Controls.Add(_Tree);
        }

        public IHitListSettings Settings
        {
            get { return _Settings; }
            set
            {
                _Settings = value ?? new HitListSettings();
                Show(_Hits.ToList());
            }
        }

        /// <summary>
        /// The hits shown.
        /// </summary>
        public List<ITermHit> Hits
        {
            get { return _Hits; }
        }

        /// <summary>
        /// Where the hits' entries are read from, for their translations.
        /// </summary>
        public ITermbaseConnector Connector { get; set; }

        /// <summary>
        /// Hierarchical shows the hits termbase by termbase; the other orders keep the order the search gave.
        /// </summary>
        public tSearchOrder SearchOrder { get; set; }

        /// <summary>
        /// True for the hits of a search the user typed: the first hit is then chosen at once.
        /// </summary>
        public bool AdHocSearch { get; set; }

        public string SourceLanguage { get; set; }

        public string SourceLocale { get; set; }

        public string TargetLanguage { get; set; }

        public string TargetLocale { get; set; }

        public bool IsRightToLeft
        {
            get { return _Tree.RightToLeft == RightToLeft.Yes; }
            set
            {
                _Tree.RightToLeft = value ? RightToLeft.Yes : RightToLeft.No;
                _Tree.RightToLeftLayout = value;
            }
        }

        /// <summary>
        /// Whether the target index reads right to left: its translations are then drawn right to left.
        /// </summary>
        public bool IsTargetRightToLeft { get; set; }

        public void Clear()
        {
            _Hits.Clear();
            _Tree.Clear();
        }

        public void AddHits(List<ITermHit> hits)
        {
            IEnumerable<ITermHit> ordered = hits;
            if (SearchOrder == tSearchOrder.Hierarchical)
            {
                // Termbase by termbase, in the order the termbases first come, each keeping its hits' order.
                var termbases = hits.Select(hit => hit.Termbase).Distinct().ToList();
                ordered = hits.OrderBy(hit => termbases.IndexOf(hit.Termbase));
            }
            _Hits.AddRange(ordered);
            Show(_Hits.ToList());

            if (AdHocSearch && _Tree.Nodes.Count > 0)
            {
                _Tree.SelectedNode = _Tree.Nodes[0];
            }
        }

        private void Show(List<ITermHit> hits)
        {
            _Filling = true;
            _Tree.BeginUpdate();
            _Tree.Clear();
            _Tree.ForeColor = _Settings.TermColor;
            foreach (ITermHit hit in hits)
            {
                var node = new HitListNode(hit.Text, HitListNodeType.Source)
                {
                    Tag = hit,
                    IsRightToLeft = IsRightToLeft,
                    NodeFont = _Settings.TermFont,
                    ForeColor = _Settings.TermColor
                };
                _Tree.Nodes.Add(node);
                if (_Settings.ShowTermbase)
                {
                    _Tree.AddSeparator(node, " - ", _Settings.TermbaseFont, _Settings.TermbaseColor);
                    _Tree.AddAdditionalText(node, TermbaseName(hit), _Settings.TermbaseFont, _Settings.TermbaseColor);
                }
                if (_Settings.ShowLanguage && !string.IsNullOrEmpty(hit.Index))
                {
                    _Tree.AddAdditionalText(node, " (" + hit.Index + ")", _Settings.FieldFont, _Settings.FieldColor);
                }
                IEntry entry = _Settings.ShowTermFields || _Settings.ShowTranslation ? Entry(hit) : null;
                XmlDocument content = _Settings.ShowTermFields || _Settings.ShowTranslationFields ? Content(entry) : null;
                if (_Settings.ShowTermFields)
                {
                    AttachFields(node, Fields(hit, content, "Source", SourceLanguage ?? hit.Index, hit.Text));
                }
                if (_Settings.ShowTranslation)
                {
                    string translation = string.IsNullOrEmpty(TargetLanguage) ? null : TermUtilities.TermForIndex(TargetLanguage, entry);
                    if (!string.IsNullOrEmpty(translation))
                    {
                        var target = new HitListNode(translation, HitListNodeType.Target)
                        {
                            Tag = hit,
                            IsRightToLeft = IsTargetRightToLeft,
                            NodeFont = _Settings.TranslationFont,
                            ForeColor = _Settings.TranslationColor
                        };
                        node.Nodes.Add(target);
                        if (_Settings.ShowTranslationFields)
                        {
                            AttachFields(target, Fields(hit, content, "Target", TargetLanguage, translation));
                        }
                    }
                }
            }
            if (_Settings.ExpandFields)
            {
                _Tree.ExpandAll();
            }
            _Tree.ShowPlusMinus = _Settings.ShowPlusMinus;
            _Tree.AdjustHeight();
            _Tree.EndUpdate();
            _Filling = false;
        }

        private string TermbaseName(ITermHit hit)
        {
            ITermbaseInfo termbase = Connector?.GetTermbase(hit.Termbase);
            return termbase != null ? termbase.Name : hit.Termbase;
        }

        /// <summary>
        /// The hit's entry; none when its termbase or entry can't be read.
        /// </summary>
        private IEntry Entry(ITermHit hit)
        {
            ITermbaseInfo termbase = Connector?.GetTermbase(hit.Termbase);
            int id;
            if (termbase == null || termbase.Termbase == null || !int.TryParse(hit.Id, NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
            {
                return null;
            }

            return termbase.Termbase.Entries.Item(id);
        }

        /// <summary>
        /// The entry's content (its XML), read once for the fields of its term and its translation; none when the entry
        /// has none or no display fields are set.
        /// </summary>
        private XmlDocument Content(IEntry entry)
        {
            if (entry?.Content?.Content == null || _Settings.DisplayFields == null)
            {
                return null;
            }
            var content = new XmlDocument();
            content.LoadXml(entry.Content.Content);
            return content;
        }

        /// <summary>
        /// The fields of the entry's content the display fields select for the term in the language of the index (with
        /// the entry's own for the source).
        /// </summary>
        private List<string> Fields(ITermHit hit, XmlDocument content, string index, string language, string term)
        {
            return content == null ? new List<string>()
                : FieldHandler.SelectedFields(_Settings.DisplayFields, TermbaseName(hit), content, index, language, term, index == "Source", _Settings.CompactFields);
        }

        /// <summary>
        /// The fields after the node's text, comma-separated, when compact; else a field node each under it.
        /// </summary>
        private void AttachFields(HitListNode node, List<string> fields)
        {
            if (fields.Count > 0 && _Settings.CompactFields)
            {
                _Tree.AddSeparator(node, ", ", _Settings.FieldFont, _Settings.FieldColor);
                _Tree.AddAdditionalText(node, string.Join(", ", fields), _Settings.FieldFont, _Settings.FieldColor);
                return;
            }
            foreach (string field in fields)
            {
                node.Nodes.Add(new HitListNode(field, HitListNodeType.Field) { NodeFont = _Settings.FieldFont, ForeColor = _Settings.FieldColor });
            }
        }

        private void Tree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            var hit = e.Node?.Tag as ITermHit;
            if (!_Filling && hit != null)
            {
                OpenWindowRequest?.Invoke(hit, false);
            }
        }

        private void Tree_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            var hit = e.Node?.Tag as ITermHit;
            if (hit != null)
            {
                OpenWindowRequest?.Invoke(hit, true);
            }
        }

        private void Tree_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            TreeNode node = _Tree.GetNodeAt(e.Location);
            if (node != null)
            {
                _Filling = true;
                _Tree.SelectedNode = node;
                _Filling = false;
            }
            RightClick?.Invoke(node?.Tag as ITermHit);
        }
    }
}
