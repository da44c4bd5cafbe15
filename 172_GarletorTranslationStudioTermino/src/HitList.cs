/*
 * Shows terminology search hits as a tree of termbase headers, source terms, field lines and
 * translations, and turns tree selection and clicks into TermHit-based events. Callers set the
 * locales, SearchOrder and Termbases, then call SetHitListSettings before adding hits, because
 * every tree rebuild reads those settings for fonts, colours and which parts to show. Each AddHits
 * merges the batch into Hits, sorts it, and rebuilds the whole tree through RefreshTree, which
 * uses either the hierarchical or the parallel layout. Selection changes are published as
 * HitListSelectionChangedEvent through the event aggregator. The _firstTime, _keyDownNavigation
 * and _internalChange flags carry state between rebuilds, key presses and selection handling.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Globalization;

using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Terminology;
using Garletor.TranslationStudio.Terminology.Search;
using Garletor.Terminology.TerminologyProvider.Core;
using Garletor.Versioning;
using Garletor.Core.Globalization.LanguageRegistry;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;

namespace Garletor.TranslationStudio.Terminology
{
    public class HitList : UserControl
	{

		public delegate void RightClickHandler(TermHit hit);
		public delegate void MouseClickHandler(TermHit hit, HitListNodeType type, string clickedText, MouseEventArgs e);
		public delegate void OpenWindowRequestHandler(TermHit term, bool newWindow);
		public event RightClickHandler RightClick;
		public event OpenWindowRequestHandler OpenWindowRequest;
        public event MouseClickHandler MouseClicked;
        public event MouseClickHandler MouseDoubleClicked;

		#region Properties

		/// <summary>
		/// Reads the global user settings bundle on first access and caches it; the setter can
		/// replace the cached bundle.
		/// </summary>
		protected ISettingsBundle UserSettings
		{
			get
			{
				if (_userSettings == null)
				{
					_userSettings = GlobalServices.UserSettingsService.UserSettings;
				}
				return _userSettings;
			}
			set
			{
				_userSettings = value;
			}
		}

		/// <summary>
		/// Stores the display settings and rebuilds the tree at once. RefreshTree and the
		/// Fill/Attach methods read these settings, so this must run before hits are added.
		/// </summary>
		public void SetHitListSettings(IHitListSettings settings)
		{
			_hitListSettings = settings;
			RefreshTree();
		}

		public bool AdHocSearch
        {
            get;
            set;
        }

        public SearchOrder SearchOrder
        {
            get;
            set;
        }

		/// <summary>
		/// A non-null list rebuilds the alternative target-language map from TargetLocale and
		/// publishes the display-fields event, so TargetLocale must already be set. A null list is
		/// stored without either step, and RefreshTree then leaves the tree empty.
		/// </summary>
		public IList<ITerminologyProvider> Termbases
        {
            get
            {
				return _termbases;
            }
            set
            {
                _termbases = value;

				if (value == null)
					return;

                FillMaps();
				_eventAggregator.Publish(new HitListUpdateDisplayFieldsEvent(_termbases));
            }
        }

		/// <summary>
		/// Mirroring the layout along with RightToLeft keeps the scroll bar from overlapping the
		/// items.
		/// </summary>
		public bool IsRightToLeft
		{
			get { return _TreeHits.RightToLeft == RightToLeft.Yes; }
			set
			{
				// if the list is to be rtl
				//  we want the scroll the other way, otherwise the scroll bar and
				//  the item are on top of each other
				if (value)
				{
					_TreeHits.RightToLeft = RightToLeft.Yes;
					_TreeHits.RightToLeftLayout = true;
				}
				else
				{
					_TreeHits.RightToLeft = RightToLeft.No;
					_TreeHits.RightToLeftLayout = false;
				}
			}
		}

        public string TargetLanguage { get; set; }
        public string TargetLocale { get; set; }
        public bool IsTargetRightToLeft { get; set; }
        public string SourceLanguage { get; set; }
        public string SourceLocale { get; set; }
		#endregion

		#region Public methods
		/// <summary>
		/// The label starts with two spaces; ", " is added only when both parts are shown. Example:
		/// ShowTermbase false, ShowLanguage true, forceTermbase true, termbase "TB", index "EN"
		/// gives "  TB, EN". With both settings off and forceTermbase false, the label is just the
		/// two spaces.
		/// </summary>
		public static string CreateTermbaseLabel(IHitListSettings settings, string termbase, string index, bool forceTermbase)
		{
			var label = "  ";

			var showTermbase = settings.ShowTermbase || forceTermbase;

			if (showTermbase)
			{
				label += termbase;
			}

			if (showTermbase && settings.ShowLanguage)
			{
				label += ", ";
			}

			if (settings.ShowLanguage)
			{
				label += index;
			}

			return label;
		}

		/// <summary>
		/// Maps the selected node to its term node through GetTermNode and returns that node's tag.
		/// The result is null when nothing is selected or when the resolved node, such as a
		/// termbase header, has no tag.
		/// </summary>
		public TermHit SelectedTerm
		{
			get
			{
				if (_TreeHits.SelectedNode == null)
				{
					return null;
				}

				HitListNode termNode = GetTermNode((HitListNode)_TreeHits.SelectedNode);
				return (TermHit)termNode?.Tag;
			}
		}

		public List<TermHit> Hits { get; } = new List<TermHit>();

		/// <summary>
		/// Returns a hit only when the selected node is a Target node. The setter searches the
		/// whole tree for a matching target node and leaves the selection unchanged if none is
		/// found.
		/// </summary>
		public TermHit SelectedTargetTerm
		{
			get
			{
				return _TreeHits.SelectedNode is HitListNode hitListNode 
					   && hitListNode.Type == HitListNodeType.Target 
						   ? hitListNode.Tag as TermHit
						   : null;
			}
			set
			{
				var node = GetNode(_TreeHits.Nodes, value);
				if(node != null)
				{
					_TreeHits.SelectedNode = node;
				}
			}
		}

		/// <summary>
		/// Depth-first, pre-order search that returns the first target node whose tag matches.
		/// </summary>
		private HitListNode GetNode(TreeNodeCollection nodes, TermHit termHit)
		{
			foreach (TreeNode node in nodes)
			{
				if (IsTermHit(node, termHit))
				{
					return (HitListNode)node;
				}
				var childNode = GetNode(node.Nodes, termHit);
				if(childNode != null)
				{
					return childNode;
				}
			}
			return null;
		}

		/// <summary>
		/// Only HitListNode instances of type Target can match, and their tag is compared with
		/// object.Equals.
		/// </summary>
		private bool IsTermHit(TreeNode node, TermHit termHit)
		{
			if (node == null)
			{
				return false;
			}

			if (!(node is HitListNode))
			{
				return false;
			}

			HitListNode hitListNode = (HitListNode)node;
			if(hitListNode.Type != HitListNodeType.Target)
			{
				return false;
			}

			return Equals(hitListNode.Tag, termHit);
		}

		private IHitListNode SelectedNode => _TreeHits.SelectedNode as HitListNode;

		#endregion

		private ISettingsBundle _userSettings;
		private IHitListSettings _hitListSettings;

		/// <summary>
		/// Stays true until a rebuild produces nodes, and tells RefreshTree to expand everything.
		/// Clear resets it, and so does AddHits when Hits ends up empty.
		/// </summary>
		private bool _firstTime = true;
		private readonly FallbackFonts _fallbackFonts;
		private readonly AlternativeCultures _alternativeCultures;
		/// <summary>
		/// Upper-cased names of termbase languages that match the target culture or one of its
		/// alternatives. FillMaps fills it and GetTranslations reads it.
		/// </summary>
		private readonly List<string> _alternativeTargetLanguages = new List<string>();
		private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Id of the termbase of the first hit in the previous non-empty AddHits batch.
        /// </summary>
        private string _lastTermbase;
        /// <summary>
        /// True when the last key pressed was Down, which makes GetTermNode move forward instead of
        /// back to the parent. It is cleared after each handled selection.
        /// </summary>
        private bool _keyDownNavigation;
        /// <summary>
        /// Set while treeHits_AfterSelect moves the selection itself, so the nested AfterSelect
        /// call returns at once.
        /// </summary>
        private bool _internalChange;

        private Font _fallbackSourceFont;
		private Font _fallbackTargetFont;
		private IList<ITerminologyProvider> _termbases;
		/// <summary>
		/// InitializeComponent must run first, because it creates the tree whose events are
		/// subscribed here.
		/// </summary>
		public HitList(IEventAggregator eventAggregator)
        {
            InitializeComponent();
            // 
            // treeHits
            // 
            _TreeHits.AfterSelect += treeHits_AfterSelect;
            _TreeHits.MouseUp += treeHits_MouseUp;
			_TreeHits.KeyDown += _TreeHits_KeyDown;
            _TreeHits.MouseClick += _TreeHits_MouseClick;
	        _TreeHits.MouseDoubleClick += _TreeHits_MouseDoubleClick;
	        _TreeHits.ShowNodeToolTips = true;

	        _fallbackFonts = new FallbackFonts();
            _alternativeCultures = new AlternativeCultures(((LanguageRegistryApiAsync)LanguageRegistryApi.Instance).CultureMetadataManager);

            _eventAggregator = eventAggregator;
        }

        /// <summary>
        /// Does nothing when no node is under the pointer. The event gets the tag of the resolved
        /// term node, but the type and text of the node actually clicked.
        /// </summary>
        private void _TreeHits_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            var tree = (TreeView) sender;
            var hit = GetNodeAtLocation(tree, e.Location);
            if (hit == null)
                return;
            var termNode = GetTermNode(hit);
            TermHit th = null;
            if (termNode.Tag != null)
                th = (TermHit) termNode.Tag;

            MouseDoubleClicked?.Invoke(th, hit.Type, hit.Text, e);
        }

        /// <summary>
        /// Same resolution as the double-click handler: the hit comes from the term node, while the
        /// type and text come from the clicked node.
        /// </summary>
        private void _TreeHits_MouseClick(object sender, MouseEventArgs e)
        {
            var tree = (TreeView)sender;
            var hit = GetNodeAtLocation(tree, e.Location);
            if (hit == null)
                return;
            var termNode = GetTermNode(hit);
            TermHit th = null;
            if (termNode.Tag != null)
                th = (TermHit)termNode.Tag;
            
            MouseClicked?.Invoke(th, hit.Type, hit.Text, e);
        }

        /// <summary>
        /// The second refresh runs when the first refresh left the tree empty, or when this batch's
        /// first hit comes from a different termbase id than the last recorded one. That id is then
        /// updated. Checking newHits.Count first means an empty batch never reads newHits[0].
        /// </summary>
        public void AddHits(List<TermHit> newHits)
        {
            var wasEmpty = Hits.Count == 0;

            Hits.AddRange(newHits);
            Hits.Sort(HitListSorter.CompareHits);

            RefreshTree();

            if (_firstTime || (newHits.Count > 0 && newHits[0].Termbase.Id != _lastTermbase))
            {
                _firstTime = false;
                if (newHits.Count > 0)
                    _lastTermbase = newHits[0].Termbase.Id;
                RefreshTree();
            }

            // An empty list re-arms expand-all for the next hits that arrive.
            if (Hits.Count == 0)
			{
				_firstTime = true;
			}

			// Selection changes are published only for a first fill, because RefreshTree has just
			// selected the first tagged node.
			if (wasEmpty)
			{
				OnSelectionChanged();
			}
        }

        /// <summary>
        /// Publishes with nothing selected, which gives null terms and the Termbase node type.
        /// </summary>
        public void Clear()
        {
            Hits.Clear();
            _TreeHits.Clear();
            _firstTime = true;
            OnSelectionChanged();
        }

        /// <summary>
        /// When no node is selected, the published node type defaults to Termbase.
        /// </summary>
        public void OnSelectionChanged()
        {
            _eventAggregator.Publish(
	            new HitListSelectionChangedEvent(
		            SelectedTerm,
		            SelectedTargetTerm,
		            SelectedNode != null ? SelectedNode.Type : HitListNodeType.Termbase));
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            _TreeHits.Width = Width;
            _TreeHits.Height = Height;
        }

        /// <summary>
        /// Any key other than Down clears the flag.
        /// </summary>
        private void _TreeHits_KeyDown(object sender, KeyEventArgs e)
        {
            _keyDownNavigation = e.KeyCode == Keys.Down;
        }

		/// <summary>
		/// Nodes without a tag (termbase headers and field lines) are replaced by their term node.
		/// _internalChange makes the AfterSelect raised by that reassignment return early. A Target
		/// node's hit comes from its parent source node, so opening a window always uses the source
		/// term. Holding Ctrl requests a new window.
		/// </summary>
		private void treeHits_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (_internalChange)
			{
				return;
			}

			var node = (HitListNode) e.Node;
		    if (node.Tag == null)
		    {
                _internalChange = true;
                node = GetTermNode(node);
			    _TreeHits.SelectedNode = node;
                _internalChange = false;
            }

            TermHit hit;
            if (node.Type == HitListNodeType.Target)
                hit = (TermHit) node.Parent.Tag;
            else
                hit = (TermHit) node.Tag;
            _keyDownNavigation = false;

            if (OpenWindowRequest != null && hit != null)
                OpenWindowRequest(hit, ModifierKeys == Keys.Control);
            OnSelectionChanged();
		}

        /// <summary>
        /// Termbase nodes and parentless nodes are returned unchanged; any other node is replaced
        /// by its parent. During Down navigation the result moves on to the parent's next sibling,
        /// or else to the grandparent's next sibling. Example: pressing Down onto a field line
        /// under source term X selects the source term after X, so the arrow keeps moving forward.
        /// </summary>
        private HitListNode GetTermNode(HitListNode selectedNode)
        {
            HitListNode termNode = selectedNode;
            if (termNode.Type != HitListNodeType.Termbase)
            {
                if (termNode.Parent != null)
                {
                    termNode = (HitListNode)termNode.Parent;
                    if (_keyDownNavigation)
                    {
                        if (termNode.NextNode != null)
                            termNode = (HitListNode)termNode.NextNode;
                        else if ((termNode.Parent != null) && (termNode.Parent.NextNode != null))
                            termNode = (HitListNode)termNode.Parent.NextNode;
                    }
                }
            }
            return termNode;
        }

		/// <summary>
		/// Clicking empty space leaves the current selection as it is.
		/// </summary>
		protected static void SelectNodeAtLocation(object sender, MouseEventArgs e)
		{
			var view = (TreeView)sender;
			var node = GetNodeAtLocation(view, e.Location);
			if (node != null)
			{
				view.SelectedNode = node;
			}
		}

		/// <summary>
		/// TreeView.GetNodeAt returns null when no node lies at the point, so callers check for
		/// null.
		/// </summary>
		protected static HitListNode GetNodeAtLocation(TreeView treeView, Point location) => (HitListNode) treeView.GetNodeAt(location);

		/// <summary>
		/// The node under the pointer is selected before RightClick is raised, so SelectedTerm
		/// matches the clicked row. The hit passed is that node's own tag, which is null for
		/// termbase and field nodes. If the click hits empty space, the previous selection's tag is
		/// used.
		/// </summary>
		protected virtual void treeHits_MouseUp(object sender, MouseEventArgs e)
		{
			// Quick fix: only show dropdown menu on right button
			if (e.Button == MouseButtons.Right)
			{
				var view = (TreeView) sender;

				SelectNodeAtLocation(sender, e);
				var node = (HitListNode) view.SelectedNode;

                var hit = (TermHit) node?.Tag;
                OnRightClick(hit);
			}
		}

		protected virtual void OnRightClick(TermHit hit)
		{
			RightClick?.Invoke(hit);
		}

		/// <summary>
		/// Resolves TargetLocale to a CultureInfo synchronously through the language registry, then
		/// gets its alternative culture names. Termbase languages are matched on their
		/// region-neutral locale name, compared in upper case with the culture name or looked up in
		/// the alternatives list. An empty culture name leaves the map empty.
		/// </summary>
		private void FillMaps()
        {
            CultureInfo culture = LegacyAsyncHelpers.WrapAsyncCode(() => ((LanguageRegistryApiAsync)LanguageRegistryApi.Instance).CultureMetadataManager.GetStableCultureInfoAsync(TargetLocale));
            var alternativeTargetLanguages = _alternativeCultures.GetAlternativeCultureNames(culture.Name);

            _alternativeTargetLanguages.Clear();
            if (string.IsNullOrEmpty(culture.Name)) return;
            foreach (var provider in Termbases)
            {
                foreach (var langDef in provider.Definition.Languages)
                {
                    if (culture.Name.ToUpper().Equals(langDef.Locale.RegionNeutralName.ToUpper()) ||
                        alternativeTargetLanguages.Contains(langDef.Locale.RegionNeutralName.ToUpper()))
                        _alternativeTargetLanguages.Add(langDef.Name.ToUpper());
                }
            }
        }
          
        /// <summary>
        /// A fallback font is used only when FallbackFonts names one for the locale and the Font
        /// constructor succeeds. Otherwise the field is null, and nodes use the settings fonts
        /// instead.
        /// </summary>
        private void RefreshTree()
        {
            if (!string.IsNullOrEmpty(_fallbackFonts.GetFallbackFontName(SourceLocale)))
            {
	            try
	            {
                    _fallbackSourceFont = new Font(_fallbackFonts.GetFallbackFontName(SourceLocale), _hitListSettings.TermFont.Size);
	            }
	            catch
	            {
		            _fallbackSourceFont = null;
	            }
            }
            else
            {
	            _fallbackSourceFont = null;
            }

            if (!string.IsNullOrEmpty(_fallbackFonts.GetFallbackFontName(TargetLocale)))
            {
	            try
	            {
                    _fallbackTargetFont = new Font(_fallbackFonts.GetFallbackFontName(TargetLocale), _hitListSettings.TranslationFont.Size);
	            }
	            catch
	            {
		            _fallbackTargetFont = null;
	            }
            }
            else
            {
	            _fallbackTargetFont = null;
            }

			// Normal drawing is used during the rebuild; owner-drawn text, which MultiFontTree
			// uses to paint its extra text segments, is restored once the tree is filled.
			_TreeHits.DrawMode = TreeViewDrawMode.Normal;
	        _TreeHits.Font = _hitListSettings.LargestFont;
	        _TreeHits.ForeColor = _hitListSettings.TermColor;
	        _TreeHits.ShowPlusMinus = _hitListSettings.ShowPlusMinus;

            _TreeHits.Nodes.Clear();
            if (Termbases == null)
                return;

            _TreeHits.BeginUpdate();
            try
            {
                // Sequential uses the same grouped layout as Hierarchical.
                switch (SearchOrder)
                {
                    case SearchOrder.Hierarchical:
                        FillTreeHierarchical();
                        break;
                    case SearchOrder.Parallel:
                        FillTreeParallel();
                        break;
                    case SearchOrder.Sequential:
                        FillTreeHierarchical();
                        break;
                }
            }
            finally
            {
                _TreeHits.EndUpdate();
            }

            _TreeHits.AdjustHeight();

            // Follows first children until a tagged node is found. In the hierarchical layout this
            // skips the termbase header and selects the first source term.
            if (_TreeHits.Nodes.Count > 0)
            {
                var node = (HitListNode)_TreeHits.Nodes[0];
                while ((node.Tag == null) && (node.Nodes.Count > 0))
                {
                    node = (HitListNode)node.Nodes[0];
                }
                _TreeHits.SelectedNode = node;
            }

        // Drawing switches back to owner-drawn text here.
        _TreeHits.DrawMode = TreeViewDrawMode.OwnerDrawText;

        // Expands everything only until the first rebuild that produces nodes.
        if (_firstTime)
        {
            _TreeHits.ExpandAll();
            if (_TreeHits.Nodes.Count > 0)
            {
                _firstTime = false;
            }
        }
        }

		/// <summary>
		/// Creates one root per termbase name, keyed by Name so that ContainsKey finds it again.
		/// The root's colour comes from the first hit seen for that termbase. Each hit becomes a
		/// source node tagged with the hit. Ad hoc searches stop at the source nodes, with no
		/// fields or translations.
		/// </summary>
		private void FillTreeHierarchical()
        {
            foreach (var hit in Hits)
            {
				HitListNode rootNode;
	            TreeNodeCollection nodes;
	            if (_TreeHits.Nodes.ContainsKey(hit.Termbase.Name))
                {
                    rootNode = (HitListNode)_TreeHits.Nodes[hit.Termbase.Name];
                }
                else
                {
	                rootNode = new HitListNode(CreateTermbaseLabel(hit, true))
						{
							Type = HitListNodeType.Termbase, 
							NodeFont = _hitListSettings.TermbaseFont,
                            ForeColor = hit.MatchesFilter ? _hitListSettings.TermbaseColor : SystemColors.GrayText,
                            Name = hit.Termbase.Name
						};

                    _TreeHits.Nodes.Add(rootNode);
                }

                nodes = rootNode.Nodes;

                var sourceNode = new HitListNode(hit.Text) { Type = HitListNodeType.Source };
                nodes.Add(sourceNode);
                sourceNode.Tag = hit;
                sourceNode.IsRightToLeft = IsRightToLeft;
                sourceNode.NodeFont = _fallbackSourceFont ?? _hitListSettings.TermFont;
                sourceNode.ForeColor = hit.MatchesFilter ? _hitListSettings.TermColor : SystemColors.GrayText;
                            
                if (AdHocSearch)
                    continue;

                AddTermFields(sourceNode, hit);
                AddTranslations(sourceNode, hit);
            }
            
            // Orders the roots like Termbases, then expands only the top level.
            SortHitsByTermbase(_TreeHits);

            foreach (HitListNode node in _TreeHits.Nodes)
                node.Expand();
        }

        /// <summary>
        /// Walks Termbases from last to first and moves each matching root to the front, so the
        /// final order follows Termbases, with unmatched roots after them. A match compares trimmed
        /// node text with the termbase name. Example: Termbases [A,B,C] and roots [C,A,B]: C is
        /// already first, B gives [B,C,A], then A gives [A,B,C].
        /// </summary>
        private void SortHitsByTermbase(MultiFontTree treeHits)
        {
            // if less than two nodes we don't have to sort
            if (treeHits.Nodes.Count < 2)
            {
                return;
            }

            foreach (var termbase in Termbases.Reverse())
            {
                //search for node with this termbase
                TreeNode nodeToMoveForward = null;
                for (int i = 0; i < treeHits.Nodes.Count; i++)
                {
                    var node = treeHits.Nodes[i];
                    if (node.Text.Trim() == termbase.Name)
                    {
                        if (i == 0)
                        {
                            break;
                        }
                        nodeToMoveForward = node;
                        break;
                    }
                }
                if (nodeToMoveForward != null)
                {
                    treeHits.Nodes.Remove(nodeToMoveForward);
                    treeHits.Nodes.Insert(0, nodeToMoveForward);
                }
            }
        }

        /// <summary>
        /// Each hit becomes a top-level source node, in Hits order. The score and termbase label
        /// are appended as extra text on the same row only when the termbase or the language is
        /// shown.
        /// </summary>
        private void FillTreeParallel()
        {
            foreach (var hit in Hits)
            {
                var sourceNode = new HitListNode(hit.Text)
                                     {
                                         Type = HitListNodeType.Source,
                                         IsRightToLeft = IsRightToLeft,
                                         Tag = hit,
                                         NodeFont = _fallbackSourceFont ?? _hitListSettings.TermFont,
                                         ForeColor = hit.MatchesFilter ? _hitListSettings.TermColor : SystemColors.GrayText,
										 Name = hit.Text
                                     };
                
                _TreeHits.Nodes.Add(sourceNode);

                if (_hitListSettings.ShowTermbase || _hitListSettings.ShowLanguage)
                {
                    var font = _hitListSettings.TermbaseFont;
                    var fontColor = hit.MatchesFilter ? _hitListSettings.TermbaseColor : SystemColors.GrayText;
                    _TreeHits.AddAdditionalText(sourceNode, "  ", font, fontColor);
                    _TreeHits.AddAdditionalText(sourceNode, hit.Score.ToString(), font, fontColor);
                    _TreeHits.AddAdditionalText(sourceNode, "  ", font, fontColor);
                    _TreeHits.AddAdditionalText(sourceNode, CreateTermbaseLabel(hit, false), font, fontColor);
                }

                if (AdHocSearch)
                    continue;

                AddTermFields(sourceNode, hit);
                AddTranslations(sourceNode, hit);
            }
        }

        /// <summary>
        /// With translations shown and fields not compact, fields go under a "Fields" header tagged
        /// with the hit; otherwise they attach straight to the source node. The counts of entry,
        /// source-index and term-level fields are added together.
        /// </summary>
        private void AddTermFields(HitListNode node, TermHit hit)
        {
            if (!_hitListSettings.ShowTermFields)
				return;

            var root = node;
	        bool isSubRoot = false;

			// Create root node for term level fields
	        if (_hitListSettings.ShowTranslation && !_hitListSettings.CompactFields)
	        {
		        isSubRoot = true;
				root = new HitListNode(StringResources.Fields)
					{
						Type = HitListNodeType.Field
					};
                node.Nodes.Add(root);
				root.Tag = hit;
                root.NodeFont = _hitListSettings.FieldFont;
                root.ForeColor = hit.MatchesFilter ? _hitListSettings.FieldColor : SystemColors.GrayText;
            }

			// Attach fields
			int attachedChildsCount = AttachFields(FieldHandler.GetEntryLevelFields(_hitListSettings.DisplayFields, hit, _hitListSettings.CompactFields), root, hit);
			attachedChildsCount +=
				AttachFields(
					FieldHandler.GetIndexLevelFields(_hitListSettings.DisplayFields, hit, hit.SourceIndex, _hitListSettings.CompactFields, StringResources.Source),
					root, hit);
			attachedChildsCount +=
				AttachFields(
					FieldHandler.GetTermLevelFields(_hitListSettings.DisplayFields, hit, hit.SourceIndex, true, hit.Text, _hitListSettings.CompactFields),
					root, hit);

	        // A header with no children is removed. With one child, the header is removed and that
	        // child is inserted first under the source node.
	        if (isSubRoot)
	        {
		        if (attachedChildsCount < 2)
		        {
					if(attachedChildsCount == 0)
					{
						root.Remove();
						return;
					}

					// Hide ROOT node for term level and move childs
					HitListNode childNode = (HitListNode) root.Nodes[0];
			        HitListNode oldParent = (HitListNode) root.Parent;
			        root.Remove();
					if (root.Nodes.Count != 0)
						oldParent.Nodes.Insert(0, childNode);
		        }
	        }
        }

		/// <summary>
		/// Each translation becomes a Target node tagged with its own TermHit from
		/// CreateTargetTerm. Its colour follows the source hit's MatchesFilter, and target-index
		/// and term fields are attached under it when enabled.
		/// </summary>
		private void AddTranslations(HitListNode node, TermHit hit)
		{
			if (!_hitListSettings.ShowTranslation)
				return;

			List<TermHit> tgtHits = GetTranslations(hit);

			foreach (TermHit tgt in tgtHits)
			{
				var translationNode = new HitListNode(tgt.Text)
											{
												Type = HitListNodeType.Target,
												IsRightToLeft = IsTargetRightToLeft,
												Tag = tgt,
                                                NodeFont = _fallbackTargetFont ?? _hitListSettings.TranslationFont,
												ForeColor = hit.MatchesFilter ? _hitListSettings.TranslationColor : SystemColors.GrayText
											};

				if (_hitListSettings.ShowTranslationFields)
				{
					AttachFields(
									FieldHandler.GetIndexLevelFields(_hitListSettings.DisplayFields, hit, hit.TargetIndex, _hitListSettings.CompactFields, StringResources.Target),
									translationNode,
									hit);
					AttachFields(
									FieldHandler.GetTermLevelFields(_hitListSettings.DisplayFields, hit, hit.TargetIndex, false, tgt.Text, _hitListSettings.CompactFields),
									translationNode,
									hit);
				}

				node.Nodes.Add(translationNode);
			}
			// The source node is expanded so its translations are visible.
			node.Expand();
		}

		/// <summary>
		/// Compact mode joins the non-empty fields with ", ", strips tags, and appends the result
		/// to the root as extra text, not as nodes. Example: ["a","","b"] gives "a, b" and returns
		/// 2. Otherwise each field, empty or not, becomes an untagged Field node, and the count
		/// equals the list length. An empty list returns 0 and changes nothing.
		/// </summary>
		private int AttachFields(List<string> fields, HitListNode root, TermHit hit)
        {
            int attachedChildsCount = 0;

            if (!fields.Any())
                return attachedChildsCount;

            StringBuilder allFieldsBuilder = new StringBuilder();
            if (_hitListSettings.CompactFields)
            {
                foreach (var field in fields)
                    attachedChildsCount += AppendFieldText(field, allFieldsBuilder);

                string allFields = allFieldsBuilder.ToString();

                if (string.IsNullOrEmpty(allFields))
                    return attachedChildsCount;

                allFields = (new TextWithoutTags(allFields)).ToString();

                _TreeHits.AddSeparator(root, ", ", _hitListSettings.FieldFont, _hitListSettings.FieldColor);
                _TreeHits.AddAdditionalText(root, allFields, _hitListSettings.FieldFont, _hitListSettings.FieldColor);
            }
            else
            {
                foreach (var field in fields)
                {
                    var fieldNode = new HitListNode(field)
                                        {
                                            Type = HitListNodeType.Field,
                                            Tag = null,
											NodeFont = _hitListSettings.FieldFont,
											ForeColor = hit.MatchesFilter ? _hitListSettings.FieldColor : SystemColors.GrayText
                                        };
                    root.Nodes.Add(fieldNode);
                    attachedChildsCount++;
                }

                if (_hitListSettings.ExpandFields)
                {
                    root.Expand();
                }
            }

            return attachedChildsCount;
        }

        /// <summary>
        /// Returns 1 only when text was appended, so empty fields are left out of the count.
        /// </summary>
        private static int AppendFieldText(string field, StringBuilder allFieldsBuilder)
        {
            if (string.IsNullOrEmpty(field))
                return 0;
            if (allFieldsBuilder.Length > 0)
                allFieldsBuilder.Append(", ");
            allFieldsBuilder.Append(field);
            return 1;
        }
        
        /// <summary>
        /// The check against TargetLanguage is an exact, case-sensitive name match; alternatives
        /// are matched in upper case. Exact-language terms win; alternative-language terms are
        /// returned only when there are no exact ones. Example: no entry language named
        /// TargetLanguage, but one alternative holding two terms, returns those two. A null
        /// TargetLanguage returns an empty list.
        /// </summary>
        private List<TermHit> GetTranslations(TermHit hit)
        {
            List<TermHit> tgtHits = new List<TermHit>();
            List<TermHit> alternativeHits = new List<TermHit>();
            if (TargetLanguage == null)
                return tgtHits;

            foreach (var idxTarget in hit.Entry.Languages)
            {
                if ((idxTarget.Name == TargetLanguage) ||
                    _alternativeTargetLanguages.Contains(
                        idxTarget.Name.ToUpper()))
                {
                    foreach (var term in idxTarget.Terms)
                    {
                        var tgtHit = CreateTargetTerm(hit, idxTarget, term);
                        if (idxTarget.Name == TargetLanguage)
                            tgtHits.Add(tgtHit);
                        else
                            alternativeHits.Add(tgtHit);
                    }
                }
            }

            return tgtHits.Any() || !alternativeHits.Any() ? tgtHits : alternativeHits;
        }

        /// <summary>
        /// Single requires exactly one termbase language with the entry language's name. The score
        /// is fixed at 100, and the text is the term's value.
        /// </summary>
        private static TermHit CreateTargetTerm(TermHit hit, EntryLanguage index, EntryTerm term)
        {
            return new TermHit
                       {
                           Id = hit.Id,
                           SourceIndex = hit.Termbase.GetLanguages().Single(idx => idx.Name == index.Name),
                           Score = 100,
                           Termbase = hit.Termbase,
                           TermbaseName = hit.TermbaseName,
                           Text = term.Value
                       };
        }

        /// <summary>
        /// Builds the label from the hit's termbase name and source-index name.
        /// </summary>
        private string CreateTermbaseLabel(TermHit hit, bool forceTermbase) =>
	        CreateTermbaseLabel(_hitListSettings, hit.TermbaseName, hit.SourceIndex.Name, forceTermbase);

		/// <summary>
		/// Scrolls the first top-level node into view when the tree has one.
		/// </summary>
		public void EnsureFirstNodeVisible()
		{
			TreeNode firstNode = GetFirstNode();
			firstNode?.EnsureVisible();
		}

		private TreeNode GetFirstNode()
		{
			// ReSharper disable once ConditionIsAlwaysTrueOrFalse
			if (_TreeHits?.Nodes == null || _TreeHits.Nodes.Count < 1)
			{
				return null;
			}
			return _TreeHits.Nodes[0];
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components = null;
		private MultiFontTree _TreeHits;

		/// <summary>
		/// Creates the tree with full-row selection, a visible selection without focus, and no
		/// lines, then applies the localized layout resources.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HitList));
			this._TreeHits = new Garletor.TranslationStudio.Terminology.MultiFontTree();
			this.SuspendLayout();
			// 
			// _TreeHits
			// 
			this._TreeHits.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
			this._TreeHits.FullRowSelect = true;
			this._TreeHits.HideSelection = false;
			resources.ApplyResources(this._TreeHits, "_TreeHits");
			this._TreeHits.Name = "_TreeHits";
			this._TreeHits.ShowLines = false;
			// 
			// HitList
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._TreeHits);
			this.Name = "HitList";
			this.ResumeLayout(false);

		}
	}
}
