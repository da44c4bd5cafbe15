/*
 * Shows terminology search hits in an owner-drawn tree. In hierarchical order the hits are grouped
 * under one node per termbase, and in parallel order they form a flat list. Term fields and
 * target-language translations appear as child nodes. Callers set the settings, the language
 * properties, Termbases and VisibleFieldsByProvider, then pass hits to AddHits. Every change to
 * the settings or the hits clears and rebuilds the whole tree through RefreshTree. Selection
 * changes are published as HitListSelectionChangedEvent through the event aggregator, and mouse
 * actions are raised as RightClick, OpenWindowRequest and MouseDoubleClicked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Core.Globalization.LanguageRegistry;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationResourcesApi.TB.Search;

namespace Garletor.TranslationStudio.Terminology.HitList
{
	public class HitList : UserControl
	{
		public delegate void RightClickHandler(TermHit hit);

		public delegate void OpenWindowRequestHandler(TermHit term, bool newWindow);

		public delegate void MouseClickHandler(TermHit hit, HitListNodeType type, string clickedText, MouseEventArgs e);

		private IHitListSettings _hitListSettings;

		private readonly FallbackFonts _fallbackFonts;

		private readonly AlternativeCultures _alternativeCultures;

		private readonly IEventAggregator _eventAggregator;

		/// <summary>
		/// Id of the termbase of the first hit in the most recent non-empty AddHits batch.
		/// </summary>
		private string _lastTermbase;

		/// <summary>
		/// Upper-cased names of termbase languages that match the target culture or one of its
		/// alternative cultures. FillMaps fills this list and GetTranslations reads it.
		/// </summary>
		private readonly List<string> _alternativeTargetLanguages = new List<string>();

		/// <summary>
		/// True when the last key pressed was Down. GetTermNode uses it to move forward instead of
		/// back to a parent. Any selection resets it.
		/// </summary>
		private bool _keyDownNavigation;

		/// <summary>
		/// While true, a rebuild expands every node. It is cleared once a rebuild produces at least
		/// one node, and set again when the hits are cleared.
		/// </summary>
		private bool _firstTime = true;

		/// <summary>
		/// Set while AfterSelect changes the selection itself, so the nested AfterSelect call that
		/// this raises returns at once.
		/// </summary>
		private bool _internalChange;

		/// <summary>
		/// Font for target nodes built from the target locale's fallback font. When it is null, the
		/// resource provider's target font is used.
		/// </summary>
		private Font _fallbackTargetFont;

		private IList<ITerminologyProvider> _termbases;

		private IContainer components;

		private MultiFontTree _TreeHits;

		private HitListResourceProvider _hitListResourceProvider;

		public IHitListSettings HitListSettings
		{
			get
			{
				return _hitListSettings;
			}
			set
			{
				if (_hitListSettings != null)
				{
					_hitListSettings.SettingsChanged -= HitListSettingsChanged;
				}
				_hitListSettings = value;
				if (_hitListSettings != null)
				{
					_hitListSettings.SettingsChanged += HitListSettingsChanged;
				}
				_hitListResourceProvider.LoadFromSettings(_hitListSettings);
				RefreshTree();
			}
		}

		public List<TermHit> Hits { get; } = new List<TermHit>();

		public SearchOrder SearchOrder { get; set; }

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
				{
					return;
				}
				FillMaps();
			}
		}

		public bool IsRightToLeft
		{
			get
			{
				return _TreeHits.RightToLeft == RightToLeft.Yes;
			}
			set
			{
				// Both the reading direction and the mirrored layout follow this one flag.
				_TreeHits.RightToLeft = (value ? RightToLeft.Yes : RightToLeft.No);
				_TreeHits.RightToLeftLayout = value;
			}
		}

		public string TargetLanguage { get; set; }

		public string TargetLocale { get; set; }

		public string SourceLanguage { get; set; }

		public event RightClickHandler RightClick;

		public event OpenWindowRequestHandler OpenWindowRequest;

		public event MouseClickHandler MouseDoubleClicked;

		/// <summary>
		/// Builds the suffix that names a termbase and language. For example, with both options on,
		/// termbase "TB" and index "English" give "  TB, English". With both off, only the two
		/// leading spaces remain.
		/// </summary>
		private static string CreateTermbaseLabel(IHitListSettings settings, string termbase, string index, bool forceTermbase)
		{
			string label = "  ";
			if (settings.ShowTermbase || forceTermbase)
			{
				label += termbase;
			}
			if ((settings.ShowTermbase || forceTermbase) && settings.ShowLanguage)
			{
				label += ", ";
			}
			if (settings.ShowLanguage)
			{
				label += index;
			}
			return label;
		}

		private void HitListSettingsChanged(object sender, SettingsChangedEventArgs e)
		{
			_hitListResourceProvider.LoadFromSettings(_hitListSettings);
			RefreshTree();
		}

		/// <summary>
		/// Maps the selected node to its term node through GetTermNode and returns that node's hit.
		/// Returns null when nothing is selected.
		/// </summary>
		private TermHit SelectedTerm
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

		/// <summary>
		/// The getter returns a hit only when a Target node is selected. The setter searches the
		/// whole tree for the target node whose Tag equals the value; if none matches, the
		/// selection is left as it is.
		/// </summary>
		public TermHit SelectedTargetTerm
		{
			get
			{
				HitListNode hitListNode = _TreeHits.SelectedNode as HitListNode;
				if (hitListNode != null && hitListNode.Type == HitListNodeType.Target)
				{
					return hitListNode.Tag as TermHit;
				}
				return null;
			}
			set
			{
				HitListNode node = GetNode(_TreeHits.Nodes, value);
				if (node != null)
				{
					_TreeHits.SelectedNode = node;
				}
			}
		}

		/// <summary>
		/// Depth-first pre-order search that returns the first matching target node.
		/// </summary>
		private HitListNode GetNode(TreeNodeCollection nodes, TermHit termHit)
		{
			foreach (TreeNode node in nodes)
			{
				if (IsTermHit(node, termHit))
				{
					return (HitListNode)node;
				}
				HitListNode foundNode = GetNode(node.Nodes, termHit);
				if (foundNode != null)
				{
					return foundNode;
				}
			}
			return null;
		}

		private static bool IsTermHit(TreeNode node, TermHit termHit)
		{
			if (node == null)
			{
				return false;
			}
			HitListNode hitListNode = node as HitListNode;
			if (hitListNode == null)
			{
				return false;
			}
			if (hitListNode.Type != HitListNodeType.Target)
			{
				return false;
			}
			return object.Equals(hitListNode.Tag, termHit);
		}

		private IHitListNode SelectedNode => _TreeHits.SelectedNode as HitListNode;

		public HitList(IEventAggregator eventAggregator)
		{
			// The tree is created in InitializeComponent, so the handlers can only be wired after
			// it runs.
			InitializeComponent();
			_TreeHits.AfterSelect += treeHits_AfterSelect;
			_TreeHits.MouseUp += treeHits_MouseUp;
			_TreeHits.KeyDown += _TreeHits_KeyDown;
			_TreeHits.MouseDoubleClick += _TreeHits_MouseDoubleClick;
			_TreeHits.ShowNodeToolTips = true;
			_fallbackFonts = new FallbackFonts();
			_alternativeCultures = new AlternativeCultures(LanguageRegistryApi.Instance.CultureMetadataManager);
			_eventAggregator = eventAggregator;
		}

		private void _TreeHits_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// The hit comes from the clicked node's term node and may be null. The event still
			// passes the clicked node's own type and text.
			HitListNode nodeAtLocation = GetNodeAtLocation((TreeView)sender, e.Location);
			if (nodeAtLocation == null)
			{
				return;
			}
			HitListNode termNode = GetTermNode(nodeAtLocation);
			TermHit hit = null;
			if (termNode.Tag != null)
			{
				hit = (TermHit)termNode.Tag;
			}
			MouseDoubleClicked?.Invoke(hit, nodeAtLocation.Type, nodeAtLocation.Text, e);
		}

		public void AddHits(List<TermHit> newHits)
		{
			// The selection event is published only when the list was empty before this batch,
			// meaning the first results arrived.
			bool mustFireEvent = Hits.Count == 0;
			Hits.AddRange(newHits);
			Hits.Sort(HitListSorter.CompareHits);
			RefreshTree();
			// A second rebuild runs for the first batch, or when the batch's first hit comes from
			// a different termbase than the previous batch.
			if (_firstTime || (newHits.Count > 0 && newHits[0].Termbase.Id != _lastTermbase))
			{
				_firstTime = false;
				if (newHits.Count > 0)
				{
					_lastTermbase = newHits[0].Termbase.Id;
				}
				RefreshTree();
			}
			// If there are still no hits, expanding everything is re-armed for the next non-empty
			// fill.
			if (Hits.Count == 0)
			{
				_firstTime = true;
			}
			if (mustFireEvent)
			{
				OnSelectionChanged();
			}
		}

		public void Clear()
		{
			Hits.Clear();
			_TreeHits.Clear();
			_firstTime = true;
			// Publishes a selection that is now empty, with null terms and type None.
			OnSelectionChanged();
		}

		public void OnSelectionChanged()
		{
			// The target term is set only when a Target node is selected. The node type falls back
			// to None when nothing is selected.
			_eventAggregator.Publish(new HitListSelectionChangedEvent(SelectedTerm, SelectedTargetTerm, (SelectedNode != null) ? SelectedNode.Type : HitListNodeType.None));
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			_TreeHits.Width = Width;
			_TreeHits.Height = Height;
		}

		private void _TreeHits_KeyDown(object sender, KeyEventArgs e)
		{
			// Any key other than Down clears the flag.
			_keyDownNavigation = e.KeyCode == Keys.Down;
		}

		private void treeHits_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (_internalChange)
			{
				return;
			}
			HitListNode hitListNode = (HitListNode)e.Node;
			// Nodes without a Tag, such as termbase group nodes and plain field nodes, pass the
			// selection on to their term node. That nested selection change is suppressed by
			// _internalChange.
			if (hitListNode.Tag == null)
			{
				_internalChange = true;
				hitListNode = GetTermNode(hitListNode);
				_TreeHits.SelectedNode = hitListNode;
				_internalChange = false;
			}
			TermHit term2;
			// A target node's hit is taken from its parent source node.
			if (hitListNode.Type == HitListNodeType.Target)
			{
				term2 = (TermHit)hitListNode.Parent.Tag;
			}
			else
			{
				term2 = (TermHit)hitListNode.Tag;
			}
			_keyDownNavigation = false;
			if (OpenWindowRequest != null && term2 != null)
			{
				// Holding Control asks for a new window.
				OpenWindowRequest(term2, ModifierKeys == Keys.Control);
			}
			OnSelectionChanged();
		}

		/// <summary>
		/// Any typed node with a parent resolves to that parent. During Down-key navigation it
		/// resolves instead to the parent's next sibling, or to the grandparent's next sibling if
		/// there is none. For example, pressing Down onto a field under source A selects the next
		/// source B, so the selection moves forward rather than back. Root nodes return themselves.
		/// </summary>
		private HitListNode GetTermNode(HitListNode selectedNode)
		{
			HitListNode hitListNode = selectedNode;
			if (hitListNode.Type != HitListNodeType.None && hitListNode.Parent != null)
			{
				hitListNode = (HitListNode)hitListNode.Parent;
				if (_keyDownNavigation)
				{
					if (hitListNode.NextNode != null)
					{
						hitListNode = (HitListNode)hitListNode.NextNode;
					}
					else if (hitListNode.Parent?.NextNode != null)
					{
						hitListNode = (HitListNode)hitListNode.Parent.NextNode;
					}
				}
			}
			return hitListNode;
		}

		/// <summary>
		/// Moves the selection to the node under the pointer before the right-click is handled.
		/// Empty space keeps the previous selection.
		/// </summary>
		protected static void SelectNodeAtLocation(object sender, MouseEventArgs e)
		{
			TreeView treeView = (TreeView)sender;
			HitListNode nodeAtLocation = GetNodeAtLocation(treeView, e.Location);
			if (nodeAtLocation != null)
			{
				treeView.SelectedNode = nodeAtLocation;
			}
		}

		protected static HitListNode GetNodeAtLocation(TreeView treeView, Point location)
		{
			return (HitListNode)treeView.GetNodeAt(location);
		}

		protected virtual void treeHits_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				TreeView treeView = (TreeView)sender;
				SelectNodeAtLocation(sender, e);
				// The hit is null when no node is selected or when the selected node has no Tag.
				HitListNode hitListNode = (HitListNode)treeView.SelectedNode;
				TermHit hit = (TermHit)hitListNode?.Tag;
				OnRightClick(hit);
			}
		}

		protected virtual void OnRightClick(TermHit hit)
		{
			RightClick?.Invoke(hit);
		}

		/// <summary>
		/// Resolves TargetLocale to a culture synchronously and collects its alternative culture
		/// names. When the culture name is empty, the list is cleared and left empty.
		/// </summary>
		private void FillMaps()
		{
			CultureInfo cultureInfo = LegacyAsyncHelpers.WrapAsyncCode(() => LanguageRegistryApi.Instance.CultureMetadataManager.GetStableCultureInfoAsync(TargetLocale));
			List<string> alternativeCultureNames = _alternativeCultures.GetAlternativeCultureNames(cultureInfo.Name);
			_alternativeTargetLanguages.Clear();
			if (string.IsNullOrEmpty(cultureInfo.Name))
			{
				return;
			}
			foreach (ITerminologyProvider termbase in Termbases)
			{
				foreach (DefinitionLanguage language in termbase.Definition.Languages)
				{
					// A termbase language qualifies if its region-neutral name equals the culture
					// name ignoring case, or if its upper-cased form appears among the alternative
					// names.
					if (cultureInfo.Name.ToUpper().Equals(language.Locale.RegionNeutralName.ToUpper()) || alternativeCultureNames.Contains(language.Locale.RegionNeutralName.ToUpper()))
					{
						_alternativeTargetLanguages.Add(language.Name.ToUpper());
					}
				}
			}
		}

		private void RefreshTree()
		{
			RecalculateFallbackFont();
			// Plain drawing is used while nodes are rebuilt. Owner drawing of text is turned back
			// on at the end.
			_TreeHits.DrawMode = TreeViewDrawMode.Normal;
			_TreeHits.Font = _hitListResourceProvider.LargestFont;
			_TreeHits.ForeColor = _hitListResourceProvider.Source.Color;
			_TreeHits.ShowPlusMinus = _hitListSettings.ShowPlusMinus;
			_TreeHits.Nodes.Clear();
			// Without termbases the tree stays empty, and no selection or expansion takes place.
			if (Termbases == null)
			{
				return;
			}
			_TreeHits.BeginUpdate();
			try
			{
				switch (SearchOrder)
				{
				case SearchOrder.Hierarchical:
					FillTreeHierarchical();
					break;
				case SearchOrder.Parallel:
					FillTreeParallel();
					break;
				}
			}
			finally
			{
				_TreeHits.EndUpdate();
			}
			_TreeHits.AdjustHeight();
			if (_TreeHits.Nodes.Count > 0)
			{
				HitListNode hitListNode = (HitListNode)_TreeHits.Nodes[0];
				// Descends past nodes without a Tag to the first node with one. In hierarchical
				// order this skips the termbase node to reach its first source term. Setting the
				// selection raises AfterSelect.
				while (hitListNode.Tag == null && hitListNode.Nodes.Count > 0)
				{
					hitListNode = (HitListNode)hitListNode.Nodes[0];
				}
				_TreeHits.SelectedNode = hitListNode;
			}
			_TreeHits.DrawMode = TreeViewDrawMode.OwnerDrawText;
			if (!_firstTime)
			{
				return;
			}
			_TreeHits.ExpandAll();
			if (_TreeHits.Nodes.Count > 0)
			{
				_firstTime = false;
			}
		}

		/// <summary>
		/// When the locale has no fallback font name, the current fallback font is kept. A font is
		/// created only when the name differs from the current font's family, and it uses the
		/// settings' target font size.
		/// </summary>
		private void RecalculateFallbackFont()
		{
			string fallbackFontName = _fallbackFonts.GetFallbackFontName(TargetLocale);
			if (string.IsNullOrEmpty(fallbackFontName))
			{
				return;
			}
			if (!(fallbackFontName == _fallbackTargetFont?.FontFamily.Name))
			{
				try
				{
					_fallbackTargetFont?.Dispose();
					_fallbackTargetFont = new Font(_fallbackFonts.GetFallbackFontName(TargetLocale), _hitListSettings.TargetFont.Size);
				}
				catch
				{
					// When the font cannot be created, target nodes use the resource provider's
					// target font.
					_fallbackTargetFont = null;
				}
			}
		}

		/// <summary>
		/// Creates one root per termbase, keyed by the termbase name. The root's colour depends on
		/// whether the first hit that created it matches the filter. Source nodes are added under
		/// their root in the sorted order of Hits.
		/// </summary>
		private void FillTreeHierarchical()
		{
			foreach (TermHit hit in Hits)
			{
				TreeNodeCollection treeNodeCollection;
				HitListNode termbaseNode;
				if (_TreeHits.Nodes.ContainsKey(hit.Termbase.Name))
				{
					termbaseNode = (HitListNode)_TreeHits.Nodes[hit.Termbase.Name];
				}
				else
				{
					termbaseNode = new HitListNode(CreateTermbaseLabel(hit, forceTermbase: true))
					{
						Type = HitListNodeType.Termbase,
						NodeFont = _hitListResourceProvider.Termbase.Font,
						ForeColor = (hit.MatchesFilter ? _hitListResourceProvider.Termbase.Color : SystemColors.GrayText),
						Name = hit.Termbase.Name
					};
					_TreeHits.Nodes.Add(termbaseNode);
				}
				treeNodeCollection = termbaseNode.Nodes;
				HitListNode sourceNode = new HitListNode(hit.Text)
				{
					Type = HitListNodeType.Source
				};
				treeNodeCollection.Add(sourceNode);
				sourceNode.Tag = hit;
				sourceNode.IsRightToLeft = IsRightToLeft;
				sourceNode.NodeFont = _hitListResourceProvider.Source.Font;
				if (hit.MatchesFilter)
				{
					sourceNode.ForeColor = _hitListResourceProvider.Source.Color;
				}
				else
				{
					sourceNode.ForeColor = SystemColors.GrayText;
				}
				// Looks up the visible fields by termbase name. The result is null when the
				// provider has no entry, and FieldHandler receives that null.
				List<VisibleField> visibleField = VisibleFieldsByProvider.FirstOrDefault((VisibleProviderFields p) => p.TermbaseProviderName == hit.Termbase.Name)?.AllFields;
				AddTermFields(visibleField, sourceNode, hit);
				AddTranslations(visibleField, sourceNode, hit);
			}
			SortHitsByTermbase(_TreeHits);
			foreach (HitListNode node in _TreeHits.Nodes)
			{
				node.Expand();
			}
		}

		/// <summary>
		/// Walks Termbases in reverse and moves each matching root to the front, so the roots end
		/// up in Termbases order. For example, with termbases [A,B,C] and roots [C,A,B]: C is
		/// already first; B moves to give [B,C,A]; A moves to give [A,B,C]. Roots that match no
		/// termbase end up after the matched ones.
		/// </summary>
		private void SortHitsByTermbase(MultiFontTree treeHits)
		{
			if (treeHits.Nodes.Count < 2)
			{
				return;
			}
			foreach (ITerminologyProvider termbase in Termbases.Reverse())
			{
				TreeNode matchingNode = null;
				for (int i = 0; i < treeHits.Nodes.Count; i++)
				{
					TreeNode rootNode = treeHits.Nodes[i];
					if (rootNode.Text.Trim() == termbase.Name)
					{
						if (i == 0)
						{
							break;
						}
						matchingNode = rootNode;
						break;
					}
				}
				if (matchingNode != null)
				{
					treeHits.Nodes.Remove(matchingNode);
					treeHits.Nodes.Insert(0, matchingNode);
				}
			}
		}

		/// <summary>
		/// Creates one root per hit. MultiFontTree draws the suffix after the term: two spaces,
		/// then the score if it is positive, then the termbase and language label.
		/// </summary>
		private void FillTreeParallel()
		{
			foreach (TermHit hit in Hits)
			{
				HitListNode item = new HitListNode(hit.Text)
				{
					Type = HitListNodeType.Source,
					IsRightToLeft = IsRightToLeft,
					Tag = hit,
					NodeFont = _hitListResourceProvider.Source.Font,
					ForeColor = (hit.MatchesFilter ? _hitListResourceProvider.Source.Color : SystemColors.GrayText),
					Name = hit.Text
				};
				_TreeHits.Nodes.Add(item);
				if (_hitListSettings.ShowTermbase || _hitListSettings.ShowLanguage)
				{
					Font font = _hitListResourceProvider.Termbase.Font;
					Color color = (hit.MatchesFilter ? _hitListResourceProvider.Termbase.Color : SystemColors.GrayText);
					_TreeHits.AddAdditionalText(item, "  ", font, color);
					if (hit.Score > 0)
					{
						_TreeHits.AddAdditionalText(item, hit.Score.ToString(), font, color);
						_TreeHits.AddAdditionalText(item, "  ", font, color);
					}
					_TreeHits.AddAdditionalText(item, CreateTermbaseLabel(hit, forceTermbase: false), font, color);
				}
				List<VisibleField> fields = VisibleFieldsByProvider.FirstOrDefault((VisibleProviderFields p) => p.TermbaseProviderName == hit.Termbase.Name)?.AllFields;
				AddTermFields(fields, item, hit);
				AddTranslations(fields, item, hit);
			}
		}

		/// <summary>
		/// Gathers entry-level, index-level and term-level fields. When translations are shown and
		/// fields are not compact, the fields go under a "Fields" group node. Otherwise they are
		/// attached to the source node itself.
		/// </summary>
		private void AddTermFields(List<VisibleField> fields, HitListNode node, TermHit hit)
		{
			if (!_hitListSettings.ShowTermFields)
			{
				return;
			}
			HitListNode hitListNode = node;
			bool usesFieldsGroup = false;
			if (_hitListSettings.ShowTranslation && !_hitListSettings.CompactFields)
			{
				usesFieldsGroup = true;
				hitListNode = new HitListNode(StringResources.Fields)
				{
					Type = HitListNodeType.Field
				};
				node.Nodes.Add(hitListNode);
				hitListNode.Tag = hit;
				hitListNode.NodeFont = _hitListResourceProvider.Field.Font;
				hitListNode.ForeColor = (hit.MatchesFilter ? _hitListResourceProvider.Field.Color : SystemColors.GrayText);
			}
			int fieldCount = AttachFields(FieldHandler.GetEntryLevelFieldsText(fields, hit, _hitListSettings.CompactFields), hitListNode, hit);
			fieldCount += AttachFields(FieldHandler.GetIndexLevelFieldsText(fields, hit, hit.SourceIndex, _hitListSettings.CompactFields, isSource: true), hitListNode, hit);
			fieldCount += AttachFields(FieldHandler.GetTermLevelFieldsText(fields, hit, hit.SourceIndex, isSource: true, hit.Text, _hitListSettings.CompactFields), hitListNode, hit);
			// Returns here when no group was made, or when the group holds two or more fields.
			if (!usesFieldsGroup || fieldCount >= 2)
			{
				return;
			}
			if (fieldCount == 0)
			{
				// A group node with no fields is removed.
				hitListNode.Remove();
				return;
			}
			// With exactly one field, the group node is removed and its single field node is
			// inserted first among the source node's children.
			HitListNode onlyFieldNode = (HitListNode)hitListNode.Nodes[0];
			HitListNode parentNode = (HitListNode)hitListNode.Parent;
			hitListNode.Remove();
			if (hitListNode.Nodes.Count != 0)
			{
				parentNode.Nodes.Insert(0, onlyFieldNode);
			}
		}

		/// <summary>
		/// Adds one Target child per translation. Each child's colour follows whether the source
		/// hit matches the filter, and its font prefers the fallback target font.
		/// </summary>
		private void AddTranslations(List<VisibleField> fields, HitListNode node, TermHit hit)
		{
			if (!_hitListSettings.ShowTranslation)
			{
				return;
			}
			List<TermHit> translations = GetTranslations(hit);
			foreach (TermHit item in translations)
			{
				HitListNode hitListNode = new HitListNode(item.Text)
				{
					Type = HitListNodeType.Target,
					IsRightToLeft = false,
					Tag = item,
					NodeFont = (_fallbackTargetFont ?? _hitListResourceProvider.Target.Font),
					ForeColor = (hit.MatchesFilter ? _hitListResourceProvider.Target.Color : SystemColors.GrayText)
				};
				if (_hitListSettings.ShowTranslationFields)
				{
					// Field lookups use the source hit with its TargetIndex and the translation's
					// text.
					AttachFields(FieldHandler.GetIndexLevelFieldsText(fields, hit, hit.TargetIndex, _hitListSettings.CompactFields, isSource: false), hitListNode, hit);
					AttachFields(FieldHandler.GetTermLevelFieldsText(fields, hit, hit.TargetIndex, isSource: false, item.Text, _hitListSettings.CompactFields), hitListNode, hit);
				}
				node.Nodes.Add(hitListNode);
			}
			node.Expand();
		}

		/// <summary>
		/// Returns how many fields were attached, which AddTermFields uses to decide on the group
		/// node.
		/// </summary>
		private int AttachFields(List<string> fields, HitListNode root, TermHit hit)
		{
			int fieldCount = 0;
			if (!fields.Any())
			{
				return fieldCount;
			}
			StringBuilder stringBuilder = new StringBuilder();
			// Compact mode appends the non-empty fields to the node's own line, separated by
			// commas, after their tags are stripped. For example, ["a","","b"] becomes "a, b" with
			// a count of 2.
			if (_hitListSettings.CompactFields)
			{
				foreach (string item in fields)
				{
					fieldCount += AppendFieldText(item, stringBuilder);
				}
				string text = stringBuilder.ToString();
				if (string.IsNullOrEmpty(text))
				{
					return fieldCount;
				}
				text = new TextWithoutTags(text).ToString();
				_TreeHits.AddSeparator(root, ", ", _hitListResourceProvider.Field.Font, _hitListResourceProvider.Field.Color);
				_TreeHits.AddAdditionalText(root, text, _hitListResourceProvider.Field.Font, _hitListResourceProvider.Field.Color);
			}
			else
			{
				// In non-compact mode each string becomes a child node and is counted, including
				// empty strings.
				foreach (string fieldText in fields)
				{
					HitListNode hitListNode = new HitListNode(fieldText)
					{
						Type = HitListNodeType.Field,
						Tag = null,
						NodeFont = _hitListResourceProvider.Field.Font,
						ForeColor = (hit.MatchesFilter ? _hitListResourceProvider.Field.Color : SystemColors.GrayText)
					};
					root.Nodes.Add(hitListNode);
					fieldCount++;
				}
				if (_hitListSettings.ExpandFields)
				{
					root.Expand();
				}
			}
			return fieldCount;
		}

		private static int AppendFieldText(string field, StringBuilder allFieldsBuilder)
		{
			if (string.IsNullOrEmpty(field))
			{
				return 0;
			}
			if (allFieldsBuilder.Length > 0)
			{
				allFieldsBuilder.Append(", ");
			}
			allFieldsBuilder.Append(field);
			return 1;
		}

		/// <summary>
		/// Returns an empty list when TargetLanguage is null. Terms in the exact target language
		/// are kept apart from terms in variant languages.
		/// </summary>
		private List<TermHit> GetTranslations(TermHit hit)
		{
			List<TermHit> exactTargetTerms = new List<TermHit>();
			List<TermHit> variantTargetTerms = new List<TermHit>();
			if (TargetLanguage == null)
			{
				return exactTargetTerms;
			}
			foreach (EntryLanguage language in hit.Entry.Languages)
			{
				if (!(language.Name == TargetLanguage) && !_alternativeTargetLanguages.Contains(language.Name.ToUpper()))
				{
					continue;
				}
				foreach (EntryTerm term in language.Terms)
				{
					TermHit item = CreateTargetTerm(hit, language, term);
					if (language.Name == TargetLanguage)
					{
						exactTargetTerms.Add(item);
					}
					else
					{
						variantTargetTerms.Add(item);
					}
				}
			}
			// Variant terms are returned only when there are no exact target-language terms. For
			// example, if an entry has terms in both the target language and a regional variant,
			// only the target-language terms are shown.
			if (!exactTargetTerms.Any() && variantTargetTerms.Any())
			{
				return variantTargetTerms;
			}
			return exactTargetTerms;
		}

		/// <summary>
		/// Keeps the source hit's id and termbase and sets a fixed score of 100. SourceIndex
		/// becomes the termbase language whose name equals the entry language's name; Single throws
		/// when there is no such language or more than one.
		/// </summary>
		private static TermHit CreateTargetTerm(TermHit hit, EntryLanguage index, EntryTerm term)
		{
			return new TermHit
			{
				Id = hit.Id,
				SourceIndex = hit.Termbase.GetLanguages().Single((ILanguage idx) => idx.Name == index.Name),
				Score = 100,
				Termbase = hit.Termbase,
				TermbaseName = hit.TermbaseName,
				Text = term.Value
			};
		}

		private string CreateTermbaseLabel(TermHit hit, bool forceTermbase)
		{
			return CreateTermbaseLabel(_hitListSettings, hit.TermbaseName, hit.SourceIndex.Name, forceTermbase);
		}

		/// <summary>
		/// Scrolls the first root node into view. Does nothing when the tree is empty.
		/// </summary>
		public void EnsureFirstNodeVisible()
		{
			TreeNode firstNode = GetFirstNode();
			firstNode?.EnsureVisible();
		}

		private TreeNode GetFirstNode()
		{
			if (_TreeHits?.Nodes == null || _TreeHits.Nodes.Count < 1)
			{
				return null;
			}
			return _TreeHits.Nodes[0];
		}

		public List<VisibleProviderFields> VisibleFieldsByProvider { get; set; }

		protected override void Dispose(bool disposing)
		{
			// The resource provider is disposed only when components is non-null.
			if (disposing && components != null)
			{
				components.Dispose();
				_hitListResourceProvider?.Dispose();
				_hitListResourceProvider = null;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the tree and the resource provider. This must run before the constructor wires
		/// the tree's events.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HitList));
			this._TreeHits = new MultiFontTree();
			this._hitListResourceProvider = new HitListResourceProvider();
			base.SuspendLayout();
			this._TreeHits.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
			this._TreeHits.FullRowSelect = true;
			this._TreeHits.HideSelection = false;
			resources.ApplyResources(this._TreeHits, "_TreeHits");
			this._TreeHits.Name = "_TreeHits";
			this._TreeHits.ShowLines = false;
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(this._TreeHits);
			base.Name = "HitList";
			base.ResumeLayout(false);
		}
	}
}
