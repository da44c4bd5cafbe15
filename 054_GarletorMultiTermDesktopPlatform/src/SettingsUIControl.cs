/*
 * Builds a settings view: a tree of settings categories and pages on the left and the chosen
 * page's control on the right. Setting Host fills the top tree level from the host's visible
 * categories; deeper levels load lazily through EnsureSettingsCategoryChildNodes, which fills a
 * node collection only while it is empty. Each node is keyed by the item's unique id followed by
 * its ancestors' ids, so category and page events from the host can find the matching node to
 * rename, insert, move or remove it. Activating a node resolves it to a page (for a category, the
 * first visible page found), lets listeners veto leaving the current page, and swaps that page's
 * control into the right panel. _activeSettingsPage records the page shown and drives the change
 * events and the reselection after a removal.
 */
using Infragistics.Win.UltraWinTree;
using Garletor.MultiTerm.Desktop.Common;
using Garletor.MultiTerm.Desktop.Platform.InternalUI;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Desktop.Platform.Settings;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
	internal class SettingsUIControl : 
		System.Windows.Forms.UserControl, 
		ISettingsControlUI,
		IAbstractSettingsHostUI
	{
		/// <summary>
		/// Source of categories, pages, filter and the active page; it is read by nearly every
		/// method, so the tree handlers only work once Host has been set.
		/// </summary>
		private IAbstractSettingsHost _host;
		/// <summary>
		/// Page whose control was last shown through tree activation; null before the first
		/// activation and after RemoveNode drops the shown page's node. UpdateActiveSettingsPage
		/// does not set it.
		/// </summary>
		private ISettingsPageReference _activeSettingsPage;
		/// <summary>
		/// True when top-level nodes are categories; false when a single visible root category is
		/// replaced by its own children at the top. The add handlers use this to place items whose
		/// parent category has no node.
		/// </summary>
		private bool _isShowingRootCategoryNodes;
		/// <summary>
		/// Nodes that AutoExpand itself opened. Nodes the user expanded are not added, so
		/// AutoExpand only collapses its own.
		/// </summary>
		private List<UltraTreeNode> _autoExpandedNodes = new List<UltraTreeNode>();
		/// <summary>
		/// Set while AutoExpand runs so that a nested call made while Expanded is being changed
		/// returns at once.
		/// </summary>
		private bool _isAutoExpanding;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel _contentPanel;
		private System.Windows.Forms.SplitContainer _splitContainer;
		private UltraTree _tree;

		public SettingsUIControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Returns this control so callers that only hold the interface can embed it.
		/// </summary>
		public System.Windows.Forms.Control Control
		{
			get { return this; }
		}

		/// <summary>
		/// Raised with the current page and a cancel flag passed by ref; if a handler sets it to
		/// true, the pending node activation is cancelled.
		/// </summary>
		public event SettingsPageReferenceCancelEventHandler ActiveSettingsPageChanging;
		public event SettingsPageReferenceEventHandler ActiveSettingsPageChanged;

		/// <summary>
		/// An <see cref="T:Garletor.MultiTerm.Desktop.Platform.Settings.IAbstractSettingsHost"/>
		/// instance that loosely defines a set of settings pages and
		/// categories. Cannot be <c>null</c>.
		/// </summary>
		/// <remarks>
		/// Note that once the settings host is set it cannot be changed.
		/// Doing so would imply changing the entire settings tree which
		/// is not supported at this point.
		/// </remarks>
		[DefaultValue(null)]
		[Browsable(false)]
		public IAbstractSettingsHost Host
		{
			get { return _host; }
			set 
			{
				// Handlers are attached and the tree is built on each assignment; the tree must
				// still be empty at that point.
				_host = value;

				_tree.BeforeExpand += _tree_BeforeExpand;
				_tree.BeforeActivate += _tree_BeforeActivate;
				_tree.AfterActivate += _tree_AfterActivate;

				// Create the root(s).
				List<ISettingsPageCategoryReference> visibleCategoryReferences = new List<ISettingsPageCategoryReference>();
				// Only categories passing the host filter count; for example, three root
				// categories with one filtered out give two visible roots.
				foreach (ISettingsPageCategoryReference categoryReference in _host.SettingsPageCategories)
				{
					if (ShouldDisplay(categoryReference))
					{
						visibleCategoryReferences.Add(categoryReference);
					}
				}

				// Two or more visible roots, or the host asking for a single root node, show
				// category nodes at the top. With exactly one visible root and no such request,
				// the next branch lifts its children; with none, the tree stays empty.
				if ((visibleCategoryReferences.Count > 1) || (Host.DisplaySingleRootCategoryNode))
				{
					// There are multiple root categories - display them.
					_isShowingRootCategoryNodes = true;
					foreach (ISettingsPageCategoryReference categoryReference in visibleCategoryReferences)
					{
						_tree.Nodes.Add(CreateCategoryNode(categoryReference));
					}
				}
				else if ((visibleCategoryReferences.Count == 1) && (!Host.DisplaySingleRootCategoryNode))
				{
					// There is only one root category - show that
					// category's children instead of the category as
					// a root node.
					_isShowingRootCategoryNodes = false;
					// The lone root category gets no node of its own, so key lookups for it return
					// null later; the code checks _isShowingRootCategoryNodes in those cases.
					EnsureSettingsCategoryChildNodes(_tree.Nodes, visibleCategoryReferences[0]);
				}
				else
				{
					// Here, teh root(s) don't contain any settings pages at all, should display root node(s)
					_isShowingRootCategoryNodes = true;
				}

				// Attach category event handlers.
				_host.SettingsPageCategoryAdded += OnSettingsPageCategoryAdded;
				// Host-level events pass the host as sender, so the handlers use its category list
				// to compute the insertion index.
				_host.SettingsPageCategoryRemoved += OnSettingsPageCategoryRemoved;
				_host.SettingsPageCategoryMoved += OnSettingsPageCategoryMoved;

				// Update the active settings control. A <c>null</c>
				// reference may be returned from Host.ActiveSettingsPage
				// meaning that there is no active settings page. In this
				// case we should still update the UI to show a different
				// page if the default one recognizes it's not supported
				// yet (e.g. Filters).
				UpdateActiveSettingsPage();

				// Create special collapsed settings tree if the UI control
				// only contains one page and no categories.
				if (!Host.AlwaysShowSettingsHierarchy &&
					_tree.Nodes.Count == 1 && 
					_tree.Nodes[0].Nodes.Count <= 1)
				{
					// Reached when the tree has a single top node with at most one child, e.g. one
					// page lifted to the top level; the tree panel is collapsed and the page
					// control takes the full width.
					_tree.Visible = false;
					_splitContainer.Panel1Collapsed = true;
				}
			}
		}

		public System.Windows.Forms.Control GetTreeControl()
		{
			return _tree;
		}

		#region Utility
		/// <summary>
		/// Tag holds the reference (IsCategoryNode tests its type) and Key the global id used by
		/// every lookup. CheckOnExpand shows an expander even though children are not loaded yet;
		/// _tree_BeforeExpand loads them on demand. Name, description and icon changes are
		/// subscribed here.
		/// </summary>
		private UltraTreeNode CreateCategoryNode(ISettingsPageCategoryReference settingsPageCategoryReference)
		{
			UltraTreeNode newNode = new UltraTreeNode();
			newNode.Tag = settingsPageCategoryReference;
			newNode.Key = MakeGlobalId(settingsPageCategoryReference);
			newNode.Override.ShowExpansionIndicator = ShowExpansionIndicator.CheckOnExpand;
			UpdateCategoryNode(settingsPageCategoryReference, newNode);
			AttachEventHandlers(settingsPageCategoryReference);

			return newNode;
		}

		/// <summary>
		/// Images are cleared first so repeated updates from change events replace the icon instead
		/// of adding another; without a category icon the application icon is used, scaled to
		/// 16x16.
		/// </summary>
		private void UpdateCategoryNode(ISettingsPageCategoryReference settingsPageCategoryReference, UltraTreeNode node)
		{
			node.Text = settingsPageCategoryReference.Name;
			node.LeftImages.Clear();

			if (settingsPageCategoryReference.Icon != null)
			{
				node.LeftImages.Add(IconUtil.IconToBitmap(settingsPageCategoryReference.Icon, 16, 16));
			}
			else
			{
				node.LeftImages.Add(IconUtil.IconToBitmap(StudioPlatform.Studio.ApplicationIcon, 16, 16));
			}
		}

		/// <summary>
		/// Same keying and tagging as category nodes; page nodes show only text and get no expander
		/// setting.
		/// </summary>
		private UltraTreeNode CreatePageNode(ISettingsPageReference settingsPageReference)
		{
			UltraTreeNode newNode = new UltraTreeNode();
			newNode.Tag = settingsPageReference;
			newNode.Key = MakeGlobalId(settingsPageReference);
			UpdatePageNode(settingsPageReference, newNode);
			AttachEventHandlers(settingsPageReference);

			return newNode;
		}

		private void UpdatePageNode(ISettingsPageReference settingsPageReference, UltraTreeNode node)
		{
			node.Text = settingsPageReference.Name;
		}

		/// <summary>
		/// Loads the host's active page control into the right panel even when its node cannot be
		/// found, then tries to select the node. If no node gets selected, the first page in the
		/// tree is chosen instead.
		/// </summary>
		public void UpdateActiveSettingsPage()
		{
			if (_host.ActiveSettingsPage == null)
			{
				// No active settings page node - see if we can find a page to display.
				AdjustActiveSettingsPage();
				return;
			}

			// Force child nodes to be loaded.
			EnsureSettingsPageNodeVisible(_host.ActiveSettingsPage);
			// Despite its name, this holds the node of the active page's category; it is null when
			// that category is the lifted single root.
			UltraTreeNode activePageNode = _tree.GetNodeByKey(MakeGlobalId(_host.ActiveSettingsPageCategory));

			// The Settings control is always visible, so we should load the active page even if
			// the active page node is not visible. GetInitializedPage also does the actual loading.
			System.Windows.Forms.Control activeSettingsPageControl = (System.Windows.Forms.Control)Host.GetInitializedPage(_host.ActiveSettingsPage).GetControl();
			if (activeSettingsPageControl != null)
			{
				ShowSettingsControl(activeSettingsPageControl);
			}

			if (activePageNode != null)
			{
				EnsureSettingsCategoryChildNodes(activePageNode);
				// Collapses nodes expanded automatically for an earlier page unless they are
				// ancestors of this category.
				AutoExpand(activePageNode, true);

				string nodeStr = MakeGlobalId(_host.ActiveSettingsPage);
				UltraTreeNode node = _tree.GetNodeByKey(nodeStr);

				if (node != null)
				{
					SelectNode(node);
					return;
				}
			}
			else if (!_isShowingRootCategoryNodes)
			{
				string nodeStr = MakeGlobalId(_host.ActiveSettingsPage);
				UltraTreeNode node = _tree.GetNodeByKey(nodeStr);

				if (node != null)
				{
					SelectNode(node);
					return;
				}
			}

			// No active settings page node - see if we can find a page to display.
			AdjustActiveSettingsPage();
		}

		/// <summary>
		/// Falls back to the first page found depth-first, makes it the host's active page and
		/// selects it; an empty tree selects nothing.
		/// </summary>
		private void AdjustActiveSettingsPage()
		{
			AdjustActiveSettingsPageCore(_tree.Nodes);
		}

		/// <summary>
		/// Example: roots A and B, where A has only subcategory A1 holding page P; A's children are
		/// loaded, A1 is searched, P is returned and B is never visited. Returns false when no page
		/// exists anywhere below nodes.
		/// </summary>
		private bool AdjustActiveSettingsPageCore(TreeNodesCollection nodes)
		{
			// Select first setting page node.
			foreach (UltraTreeNode node in nodes)
			{
				// Don't expand non-page nodes; stop if we find the
				// first page node instead.
				if (IsPageNode(node))
				{
					// Host.ActiveSettingsPage is set before selection so the host already reports
					// this page when the tree raises its activate events.
					Host.ActiveSettingsPage = (ISettingsPageReference)node.Tag;
					SelectNode(node);
					return true;
				}

				// Ensure that initial category child nodes are loaded.
				// _tree_BeforeExpand() only gets called in response to
				// a user operation.
				EnsureSettingsCategoryChildNodes(node);

				// Don't expand categories below first one.
				TreeNodesCollection nodeChildNodes = node.Nodes;
				// A branch without any page returns false, and the loop moves on to the next
				// sibling.
				if (nodeChildNodes.Count > 0 && AdjustActiveSettingsPageCore(nodeChildNodes))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// With collapsePreviousNodes, earlier automatic expansions that are not ancestors of node
		/// are collapsed, so only the path to the current node stays open.
		/// </summary>
		private void AutoExpand(UltraTreeNode node, bool collapsePreviousNodes)
		{
			if (_isAutoExpanding)
			{
				return;
			}

			_isAutoExpanding = true;
			if (collapsePreviousNodes)
			{
				// Iterating backwards keeps RemoveAt from shifting entries that have not been
				// visited yet.
				for (int i = _autoExpandedNodes.Count - 1; i >= 0; i--)
				{
					UltraTreeNode oldNode = _autoExpandedNodes[i];
					if (!oldNode.IsAncestorOf(node))
					{
						oldNode.Expanded = false;
						_autoExpandedNodes.RemoveAt(i);
					}
				}
			}
			if (!node.Expanded)
			{
				node.Expanded = true;
				_autoExpandedNodes.Add(node);
			}
			_isAutoExpanding = false;
		}

		/// <summary>
		/// Finds the appropriate settings page reference for the specified
		/// node. If the node is a setting page tag, the associated
		/// setting page is returned. If the node is a category the first
		/// (or recursively first) setting page in that category is returned.
		/// If none is found, a <c>null</c> reference is returned.
		/// </summary>
		private ISettingsPageReference GetActiveSettingsPage(UltraTreeNode node)
		{
			if (node == null)
			{
				return null;
			}
			else if (IsCategoryNode(node))
			{
				// Find the first page in the underlying category.
				ISettingsPageCategoryReference categoryReference = (ISettingsPageCategoryReference)node.Tag;

				// Try to find a setting page in the first available sub-category.
				while (Host.GetInitializedCategory(categoryReference).SettingsPages.Where(ShouldDisplay).Count() == 0)
				{
					if (categoryReference.SettingsPageCategory.SettingsPageCategories.Count == 0)
					{
						return null;
					}

					categoryReference = categoryReference.SettingsPageCategory.SettingsPageCategories[0];
				}

				// Return the first available setting page.
				return categoryReference.SettingsPageCategory.SettingsPages.FirstOrDefault(ShouldDisplay);
			}
			else
			{
				// Return the settings page reference stored in the
				// node's .Tag property.
				return (ISettingsPageReference)node.Tag;
			}
		}

		/// <summary>
		/// Inserts child nodes for any sub-categories and pages that
		/// have not yet been added.
		/// </summary>
		private void EnsureSettingsCategoryChildNodes(UltraTreeNode categoryNode)
		{
			EnsureSettingsCategoryChildNodes(categoryNode.Nodes, (ISettingsPageCategoryReference)categoryNode.Tag);
		}

		/// <summary>
		/// Inserts child nodes for any sub-categories and pages that
		/// have not yet been added.
		/// </summary>
		private void EnsureSettingsCategoryChildNodes(TreeNodesCollection nodes, ISettingsPageCategoryReference categoryReference)
		{
			// Filling only an empty collection makes repeated calls from expand, activate and
			// lookups harmless. Pages are added before subcategories, and
			// GetNumberOfVisibleSettingsPages and the insert handlers rely on that order.
			if (nodes.Count == 0)
			{
				// Get the target category instance.
				ISettingsPageCategory category = Host.GetInitializedCategory(categoryReference);

				// Add pages.
				foreach (ISettingsPageReference pageReference in category.SettingsPages)
				{
					if (ShouldDisplay(pageReference))
					{
						nodes.Add(CreatePageNode(pageReference));
					}
				}

				// Add sub-categories.
				foreach (ISettingsPageCategoryReference nestedCategoryReference in category.SettingsPageCategories)
				{
					if (ShouldDisplay(nestedCategoryReference))
					{
						nodes.Add(CreateCategoryNode(nestedCategoryReference));
					}
				}

				// Runs after all children are added, because only the first node is checked.
				HideGeneralSettingsNode(nodes);

				// Attach category event handlers.
				AttachEventHandlers(category);
			}
		}

		/// <summary>
		/// Ensures that a node for the specified settings page is displayed
		/// in the tree by ensuring that all parent categories are shown.
		/// </summary>
		private void EnsureSettingsPageNodeVisible(ISettingsPageReference settingsPage)
		{
			// Find the first ancestor node for the settings page.
			ISettingsPageCategoryReference ancestorCategory = settingsPage.Category;
			// Climbs to the top category, since a lookup can only start at a node that already
			// exists.
			while (ancestorCategory.Parent != null)
			{
				ancestorCategory = ancestorCategory.Parent;
			}
			// In single-root mode the top category has no node, so nothing is done here.
			UltraTreeNode ancestorNode = _tree.GetNodeByKey(MakeGlobalId(ancestorCategory));

			// Display it if we can.
			if (ancestorNode != null)
			{
				EnsureSettingsPageNodeVisible(ancestorNode, settingsPage);
			}
		}

		/// <summary>
		/// Loads and expands every category level from the first existing node down to the page's
		/// own category, so the page node exists and can be shown.
		/// </summary>
		private void EnsureSettingsPageNodeVisible(UltraTreeNode ancestorNode, ISettingsPageReference settingsPage)
		{
			// Find the ancestor node chain.
			List<ISettingsPageCategoryReference> ancestorCategories = new List<ISettingsPageCategoryReference>();
			ISettingsPageCategoryReference ancestorCategory = settingsPage.Category;
			ancestorCategories.Add(ancestorCategory);
			// Builds the chain top-first; a page in C under B under A gives [A, B, C].
			while (ancestorCategory.Parent != null)
			{
				ancestorCategory = ancestorCategory.Parent;
				ancestorCategories.Insert(0, ancestorCategory);
			}

			// Find the first ancestor node that has already been added.
			UltraTreeNode node = _tree.GetNodeByKey(MakeGlobalId(ancestorCategories[0]));
			// Example: if A has no node but B does, node becomes B and startIndex ends at 2,
			// pointing at C.
			int startIndex = 1;
			while (node == null && startIndex < ancestorCategories.Count)
			{
				node = _tree.GetNodeByKey(MakeGlobalId(ancestorCategories[startIndex]));
				++startIndex;
			}
			if (node == null)
			{
				return;
			}

			// Find the settings page node or relevant ancestor nodes.
			EnsureSettingsCategoryChildNodes(node);
			// The bound is inclusive, so the page's own category, the last chain entry, is also
			// loaded and expanded.
			while (startIndex <= ancestorCategories.Count)
			{
				EnsureSettingsCategoryChildNodes(node);
				AutoExpand(node, false);
				if (startIndex < ancestorCategories.Count)
				{
					foreach (UltraTreeNode childNode in node.Nodes)
					{
						// Tags are compared by reference, so the child must hold the same
						// reference object that the chain holds.
						if (childNode.Tag == ancestorCategories[startIndex])
						{
							node = childNode;
							break;
						}
					}
					if (node == null)
					{
						return;
					}
				}
				++startIndex;
			}
		}
		#endregion

		#region Event attaching
		private void AttachEventHandlers(ISettingsPageCategoryReference categoryReference)
		{
			categoryReference.NameChanged += OnSettingsPageCategoryNameChanged;
			categoryReference.DescriptionChanged += OnSettingsPageCategoryDescriptionChanged;
			categoryReference.IconChanged += OnSettingsPageCategoryIconChanged;
		}

		private void AttachEventHandlers(ISettingsPageReference pageReference)
		{
			pageReference.NameChanged += OnSettingsPageNameChanged;
			pageReference.DescriptionChanged += OnSettingsPageDescriptionChanged;
			pageReference.IconChanged += OnSettingsPageIconChanged;
		}

		/// <summary>
		/// Subscribed once a category's children are loaded, so later additions, removals and moves
		/// inside it reach the tree.
		/// </summary>
		private void AttachEventHandlers(ISettingsPageCategory category)
		{
			category.SettingsPageAdded += OnSettingsPageAdded;
			category.SettingsPageRemoved += OnSettingsPageRemoved;
			category.SettingsPageCategoryAdded += OnSettingsPageCategoryAdded;
			category.SettingsPageCategoryRemoved += OnSettingsPageCategoryRemoved;
			category.SettingsPageCategoryMoved += OnSettingsPageCategoryMoved;
		}
		#endregion

		#region Event scalling
		/// <summary>
		/// Returns whether the page may change; with no page shown yet, the change is allowed
		/// without asking anyone.
		/// </summary>
		private bool OnActiveSettingsPageChanging()
		{
			if (_activeSettingsPage == null)
			{
				return true;
			}

			if (ActiveSettingsPageChanging != null)
			{
				bool cancel = false;
				// All handlers share one cancel flag, so any of them can veto the change.
				ActiveSettingsPageChanging(_activeSettingsPage, ref cancel);
				return !cancel;
			}
			else
			{
				return true; 
			}
		}

		private void OnActiveSettingsPageChanged(ISettingsPageReference settingPageReference)
		{
			if (ActiveSettingsPageChanged != null)
			{
				ActiveSettingsPageChanged(settingPageReference);
			}
		}
		#endregion

		#region Event handling
		/// <summary>
		/// Loads a category's children just before it opens, which keeps the initial tree shallow.
		/// </summary>
		private void _tree_BeforeExpand(object sender, CancelableNodeEventArgs e)
		{
			if (IsCategoryNode(e.TreeNode))
			{
				// Just-in-time children loading.
				EnsureSettingsCategoryChildNodes(e.TreeNode);
			}
		}

		/// <summary>
		/// Asks listeners only when the activated node resolves to a page other than the one shown;
		/// cancelling keeps the previous node active.
		/// </summary>
		private void _tree_BeforeActivate(object sender, CancelableNodeEventArgs e)
		{
			if ((_activeSettingsPage != null) &&
				GetActiveSettingsPage(e.TreeNode) != _activeSettingsPage)
			{
				// _tree_AfterActivate() won't be called if the
				// active setting page has not changed, so the
				// only chance we get to solve this is in
				// _tree_BeforeActivate().
				e.Cancel = !OnActiveSettingsPageChanging();
			}
		}

		/// <summary>
		/// Activating a category also expands it and shows its first visible page; if it has none,
		/// the current page control stays in place.
		/// </summary>
		private void _tree_AfterActivate(object sender, NodeEventArgs e)
		{
			if (IsCategoryNode(e.TreeNode))
			{
				EnsureSettingsCategoryChildNodes(e.TreeNode);
				AutoExpand(e.TreeNode, true);
			}

			// Decide which setting page (if any) is relevant for
			// the activated node and update the UI accordingly.
			ISettingsPageReference newActiveSettingsPage = GetActiveSettingsPage(e.TreeNode);
			if (newActiveSettingsPage == null)
			{
				return;
			}
			// Makes sure every node on the path to the resolved page exists and is expanded.
			EnsureSettingsPageNodeVisible(e.TreeNode, newActiveSettingsPage);
			if (_activeSettingsPage != newActiveSettingsPage)
			{
				// The old control is removed first. If obtaining the new one throws, the panel
				// stays empty, _activeSettingsPage keeps its old value, and the changed event
				// still runs with that value.
				HideSettingsControl();
				System.Windows.Forms.Control settingsControl = null;
				try
				{
					settingsControl = (System.Windows.Forms.Control)Host.GetInitializedPage(newActiveSettingsPage).GetControl();
					if (settingsControl != null)
					{
						ShowSettingsControl(settingsControl);
					}
					else
					{
						GlobalServices.MessageService.ShowError(
							FindForm(),
							"No settings page control specified.");
					}

					// Recorded even when the page returned no control, so reselecting the same
					// node does not try again.
					_activeSettingsPage = newActiveSettingsPage;
				}
				catch (Exception ex)
				{
					GlobalServices.MessageService.ShowError(
						FindForm(),
						ex,
						"Failed to create setting page.");
				}

				OnActiveSettingsPageChanged(_activeSettingsPage);
			}
		}

		private void HideSettingsControl()
		{
			// Only detaches the controls from the panel; they are not disposed here.
			_splitContainer.Panel2.Controls.Clear();
		}

		/// <summary>
		/// Fill docking makes the page take the whole right panel.
		/// </summary>
		private void ShowSettingsControl(System.Windows.Forms.Control control)
		{
			control.Dock = System.Windows.Forms.DockStyle.Fill;
			_splitContainer.Panel2.Controls.Add(control);
		}

		/// <summary>
		/// sender is the container that received the category; the new node's position is computed
		/// among that container's visible categories.
		/// </summary>
		private void OnSettingsPageCategoryAdded(object sender, SettingsPageCategoryEventArgs e)
		{
			ISettingsPageCategoryContainer categories = (ISettingsPageCategoryContainer)sender;
			int categoryIndex = IndexOf(e.SettingsPageCategoryReference, categories);
			if (categoryIndex == -1)
			{
				return;
			}

			TreeNodesCollection nodes;
			if (e.SettingsPageCategoryReference.Parent != null)
			{
				UltraTreeNode parentNode = _tree.GetNodeByKey(MakeGlobalId(e.SettingsPageCategoryReference.Parent));
				if (parentNode == null)
				{
					// A missing parent node is expected when the parent is the lifted single root,
					// whose children sit at the top level; in every other case there is no loaded
					// level to insert into.
					if (!_isShowingRootCategoryNodes && e.SettingsPageCategoryReference.Parent.Parent == null && ShouldDisplay(e.SettingsPageCategoryReference.Parent))
					{
						nodes = _tree.Nodes;
					}
					else
					{
						return;
					}
				}
				else
				{
					nodes = parentNode.Nodes;
				}
			}
			else
			{
				nodes = _tree.Nodes;
			}

			ISettingsPageCategory category = sender as ISettingsPageCategory;
			int nodeIndex = -1;
			if (category != null)
			{
				// Inside a category node, pages come before subcategories, so the count of leading
				// page nodes is added. Example: two page nodes and a visible category index of 1
				// give an insert position of 3.
				nodeIndex = GetNumberOfVisibleSettingsPages(nodes) + categoryIndex;
			}
			else
			{
				nodeIndex = categoryIndex;
			}
			nodes.Insert(nodeIndex, CreateCategoryNode(e.SettingsPageCategoryReference));
		}

		private void OnSettingsPageCategoryRemoved(object sender, SettingsPageCategoryEventArgs e)
		{
			UltraTreeNode node = GetNode(e.SettingsPageCategoryReference);
			RemoveNode(node);
		}

		/// <summary>
		/// Moves the existing node, with its loaded children, to the category's new visible
		/// position among its siblings.
		/// </summary>
		private void OnSettingsPageCategoryMoved(object sender, SettingsPageCategoryEventArgs e)
		{
			// Get underlying nodes.
			ISettingsPageCategoryContainer categories = (ISettingsPageCategoryContainer)sender;
			UltraTreeNode node = _tree.GetNodeByKey(MakeGlobalId(e.SettingsPageCategoryReference));
			if (node == null)
			{
				return;
			}
			TreeNodesCollection nodes = (node.Parent != null) ? node.Parent.Nodes : _tree.Nodes;

			// Find new index where to insert node.
			int nodeIndex = IndexOf(e.SettingsPageCategoryReference, categories);
			ISettingsPageCategory category = sender as ISettingsPageCategory;
			if (category != null)
			{
				nodeIndex += GetNumberOfVisibleSettingsPages(nodes);
			}

			// Remove node.
			nodes.Remove(node);

			// Insert node.
			nodes.Insert(nodeIndex, node);
		}

		private void OnSettingsPageRemoved(object sender, SettingsPageEventArgs e)
		{
			UltraTreeNode node = GetNode(e.SettingsPageReference);
			RemoveNode(node);
		}

		/// <summary>
		/// Filtered-out pages are ignored. A page is inserted at its index among the visible pages,
		/// which lead the category's node list.
		/// </summary>
		private void OnSettingsPageAdded(object sender, SettingsPageEventArgs e)
		{
			ISettingsPageCategory category = (ISettingsPageCategory)sender;
			if (!ShouldDisplay(e.SettingsPageReference))
			{
				return;
			}
			int index = IndexOf(e.SettingsPageReference, category);
			UltraTreeNode parentNode = _tree.GetNodeByKey(MakeGlobalId(e.SettingsPageReference.Category));
			if (parentNode != null)
			{
				parentNode.Nodes.Insert(index, CreatePageNode(e.SettingsPageReference));
			}
			else
			{
				// The category has no node when it is the lifted single root; its pages then sit
				// directly in the top-level nodes.
				if (!_isShowingRootCategoryNodes && e.SettingsPageReference.Category.Parent == null && ShouldDisplay(e.SettingsPageReference.Category))
				{
					_tree.Nodes.Insert(index, CreatePageNode(e.SettingsPageReference));
				}
			}
		}

		private void OnSettingsPageCategoryNameChanged(object sender, EventArgs e)
		{
			ISettingsPageCategoryReference categoryReference = (ISettingsPageCategoryReference)sender;
			UltraTreeNode node = _tree.GetNodeByKey(MakeGlobalId(categoryReference));
			if (node != null)
			{
				UpdateCategoryNode(categoryReference, node);
			}
		}

		/// <summary>
		/// Description changes rebuild text and icon too, since UpdateCategoryNode refreshes both.
		/// </summary>
		private void OnSettingsPageCategoryDescriptionChanged(object sender, EventArgs e)
		{
			ISettingsPageCategoryReference categoryReference = (ISettingsPageCategoryReference)sender;
			UltraTreeNode node = _tree.GetNodeByKey(MakeGlobalId(categoryReference));
			if (node != null)
			{
				UpdateCategoryNode(categoryReference, node);
			}
		}

		private void OnSettingsPageCategoryIconChanged(object sender, EventArgs e)
		{
			ISettingsPageCategoryReference categoryReference = (ISettingsPageCategoryReference)sender;
			UltraTreeNode node = _tree.GetNodeByKey(MakeGlobalId(categoryReference));
			if (node != null)
			{
				UpdateCategoryNode(categoryReference, node);
			}
		}

		private void OnSettingsPageNameChanged(object sender, EventArgs e)
		{
			ISettingsPageReference pageReference = (ISettingsPageReference)sender;
			UltraTreeNode node = _tree.GetNodeByKey(MakeGlobalId(pageReference));
			if (node != null)
			{
				UpdatePageNode(pageReference, node);
			}
		}

		private void OnSettingsPageDescriptionChanged(object sender, EventArgs e)
		{
			ISettingsPageReference pageReference = (ISettingsPageReference)sender;
			UltraTreeNode node = _tree.GetNodeByKey(MakeGlobalId(pageReference));
			if (node != null)
			{
				UpdatePageNode(pageReference, node);
			}
		}

		/// <summary>
		/// Page nodes carry no icon, so an icon change only refreshes the text.
		/// </summary>
		private void OnSettingsPageIconChanged(object sender, EventArgs e)
		{
			ISettingsPageReference settingsPageReference = (ISettingsPageReference)sender;
			UltraTreeNode node = _tree.GetNodeByKey(MakeGlobalId(settingsPageReference));
			if (node != null)
			{
				UpdatePageNode(settingsPageReference, node);
			}
		}
		#endregion

		#region Private methods
		/// <summary>
		/// A node's kind is read only from its Tag type; UpdateCategoryNode and UpdatePageNode
		/// never change it.
		/// </summary>
		private bool IsCategoryNode(UltraTreeNode node)
		{
			return (node.Tag as ISettingsPageCategoryReference) != null;
		}

		private bool IsPageNode(UltraTreeNode node)
		{
			return (node.Tag as ISettingsPageReference) != null;
		}

		/// <summary>
		/// Joins the id with each ancestor's id up to the root, separated by '.'. Example: category
		/// c under b under a gives "c.b.a". Equal UniqueIds under different parents therefore get
		/// different keys.
		/// </summary>
		private string MakeGlobalId(ISettingsPageCategoryReference r)
		{
			StringBuilder idBuffer = new StringBuilder();
			idBuffer.Append(r.UniqueId);
			for (ISettingsPageCategoryReference c = r.Parent; c != null; c = c.Parent)
			{
				idBuffer.Append('.');
				idBuffer.Append(c.UniqueId);
			}

			return idBuffer.ToString();
		}

		/// <summary>
		/// A page's id is followed by its category chain, e.g. page p in c under b under a gives
		/// "p.c.b.a".
		/// </summary>
		private string MakeGlobalId(ISettingsPageReference r)
		{
			StringBuilder idBuffer = new StringBuilder();
			idBuffer.Append(r.UniqueId);
			for (ISettingsPageCategoryReference c = r.Category; c != null; c = c.Parent)
			{
				idBuffer.Append('.');
				idBuffer.Append(c.UniqueId);
			}
			return idBuffer.ToString();
		}

		private bool ShouldDisplay(ISettingsPageReference settingsPageReference)
		{
			// Without a host filter, every page and category is displayed.
			return (_host.Filter == null) || _host.Filter.ShouldDisplay(settingsPageReference);
		}

		private bool ShouldDisplay(ISettingsPageCategoryReference settingsPageCategoryReference)
		{
			return (_host.Filter == null) || _host.Filter.ShouldDisplay(settingsPageCategoryReference);
		}

		/// <summary>
		/// Counts visible categories up to and including the target. Example: [A shown, B hidden, C
		/// shown] with target C gives 1. A hidden target yields the index of the last shown
		/// category before it, or -1 if there is none.
		/// </summary>
		private int IndexOf(ISettingsPageCategoryReference settingsPageCategoryReference, ISettingsPageCategoryContainer categories)
		{
			int index = -1;
			foreach (ISettingsPageCategoryReference categoryReference in categories.SettingsPageCategories)
			{
				if (ShouldDisplay(categoryReference))
				{
					++index;
				}

				if (categoryReference == settingsPageCategoryReference)
				{
					return index;
				}
			}

			return -1;
		}

		private int IndexOf(ISettingsPageReference settingsPageReference, ISettingsPageCategory category)
		{
			int index = -1;
			foreach (ISettingsPageReference pageReference in category.SettingsPages)
			{
				if (ShouldDisplay(pageReference))
				{
					++index;
				}

				if (pageReference == settingsPageReference)
				{
					return index;
				}
			}
			return -1;
		}

		/// <summary>
		/// Counts leading page nodes and stops at the first non-page node; this matches the
		/// pages-first order. A hidden General node still counts because it stays in the
		/// collection.
		/// </summary>
		private int GetNumberOfVisibleSettingsPages(TreeNodesCollection nodes)
		{
			int visiblePageCount = 0;
			foreach (UltraTreeNode node in nodes)
			{
				if (!IsPageNode(node))
				{
					break;
				}

				++visiblePageCount;
			}
			return visiblePageCount;
		}

		// Hide the General Settings node for the SDK plugin settings page
		// (we can't remove it preemptively at this level because it's part of the plugin DLL)
		private void HideGeneralSettingsNode(TreeNodesCollection nodes)
		{
			// The node is kept but made invisible, so SelectNode redirects to its parent when that
			// page is active.
			UltraTreeNode generalSettingsNode = GetGeneralSettingsNode(nodes);

			if (generalSettingsNode != null)
			{
				generalSettingsNode.Visible = false;
			}
		}

		private UltraTreeNode GetGeneralSettingsNode(TreeNodesCollection nodes)
		{
			// Only the first node is checked.
			if (nodes != null && nodes.Count > 0)
			{
				UltraTreeNode firstNode = nodes[0];
				if (IsGeneralSettingsNode(firstNode))
				{
					return firstNode;
				}
			}

			return null;
		}

		private bool IsGeneralSettingsNode(UltraTreeNode node)
		{
			return node != null && IsPageNode(node) && IsGeneralText(node.Text);
		}

		private bool IsGeneralText(string text)
		{
			// Matches either the localized resource text or the literal text.
			return Equals(text, StringResources.General_SettingsPage) ||
				Equals(text, "General");
		}

		/// <summary>
		/// A hidden node selects its parent instead; a hidden top-level node selects nothing.
		/// </summary>
		private void SelectNode(UltraTreeNode node)
		{
			if (node.Visible)
			{
				_tree.ActiveNode = node;
				node.Selected = true;
			}
			else if (node.Parent != null)
			{
				_tree.ActiveNode = node.Parent;
				node.Parent.Selected = true;
			}
		}

		/// <summary>
		/// When the removed node is the shown page's node or contains it, the parent or the first
		/// visible top node is selected. _activeSettingsPage is cleared first, so
		/// _tree_BeforeActivate asks no listener about the change.
		/// </summary>
		private void RemoveNode(UltraTreeNode node)
		{
			if (node != null)
			{
				// The active page's node is looked up before Remove, because its key can no longer
				// be found afterwards.
				bool isRelated = IsDescendent(GetNode(_activeSettingsPage), node);
				UltraTreeNode newSelectedNode = isRelated ? GetParentOrRootNode(node) : null;
				node.Remove();
				if (newSelectedNode != null)
				{
					_activeSettingsPage = null;
					SelectNode(newSelectedNode);
				}
			}
		}

		/// <summary>
		/// Walks up from node0; returns true when node1 is node0 or one of its ancestors, and false
		/// when either is null.
		/// </summary>
		private bool IsDescendent(UltraTreeNode node0, UltraTreeNode node1)
		{
			if (node0 == null)
			{
				return false;
			}
			if (node1 == null)
			{
				return false;
			}
			if (node0 == node1)
			{
				return true;
			}

			return IsDescendent(node0.Parent, node1);
		}

		private UltraTreeNode GetParentOrRootNode(UltraTreeNode node)
		{
			UltraTreeNode parentNode = node.Parent;
			if (parentNode != null)
			{
				return parentNode;
			}

			return GetRootNode();
		}

		/// <summary>
		/// First visible top-level node, or null when all are hidden or the tree is empty.
		/// </summary>
		private UltraTreeNode GetRootNode()
		{
			foreach (UltraTreeNode node in _tree.Nodes)
			{
				if (node.Visible)
				{
					return node;
				}
			}

			return null;
		}

		private UltraTreeNode GetNode(ISettingsPageReference pageReference)
		{
			if (pageReference == null)
			{
				return null;
			}

			return _tree.GetNodeByKey(MakeGlobalId(pageReference));
		}

		private UltraTreeNode GetNode(ISettingsPageCategoryReference categoryReference)
		{
			if (categoryReference == null)
			{
				return null;
			}

			return _tree.GetNodeByKey(MakeGlobalId(categoryReference));
		}
		#endregion

		#region Component Designer generated code
		protected override void Dispose(bool disposing)
		{
			// Disposes the component container when present, then the base control.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out a panel filling the control; it holds a split container with the tree in the
		/// left pane, 150 pixels wide, and the page controls in the right pane. Layout is suspended
		/// until all settings are applied.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.Appearance treeAppearance = new Infragistics.Win.Appearance();
			this._contentPanel = new System.Windows.Forms.Panel();
			this._splitContainer = new System.Windows.Forms.SplitContainer();
			this._tree = new Infragistics.Win.UltraWinTree.UltraTree();
			this._contentPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._splitContainer)).BeginInit();
			this._splitContainer.Panel1.SuspendLayout();
			this._splitContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._tree)).BeginInit();
			this.SuspendLayout();
			// 
			// _contentPanel
			// 
			this._contentPanel.Controls.Add(this._splitContainer);
			this._contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._contentPanel.Location = new System.Drawing.Point(0, 0);
			this._contentPanel.Name = "_contentPanel";
			this._contentPanel.Size = new System.Drawing.Size(659, 452);
			this._contentPanel.TabIndex = 1;
			// 
			// _splitContainer
			// 
			this._splitContainer.CausesValidation = false;
			this._splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this._splitContainer.Location = new System.Drawing.Point(0, 0);
			this._splitContainer.Name = "_splitContainer";
			// 
			// _splitContainer.Panel1
			// 
			this._splitContainer.Panel1.CausesValidation = false;
			this._splitContainer.Panel1.Controls.Add(this._tree);
			this._splitContainer.Panel1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._splitContainer.Panel1.ForeColor = System.Drawing.Color.FromArgb(10, 30, 44);
			// 
			// _splitContainer.Panel2
			// 
			this._splitContainer.Panel2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._splitContainer.Panel2.ForeColor = System.Drawing.Color.FromArgb(10, 30, 44);
			this._splitContainer.Size = new System.Drawing.Size(659, 452);
			this._splitContainer.SplitterDistance = 150;
			this._splitContainer.TabIndex = 0;
			// 
			// _tree
			// 
			treeAppearance.ForeColor = System.Drawing.Color.FromArgb(10, 30, 44);
			this._tree.Appearance = treeAppearance;
			this._tree.CausesValidation = false;
			this._tree.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tree.HideSelection = false;
			this._tree.Location = new System.Drawing.Point(0, 0);
			this._tree.Name = "_tree";
			this._tree.Size = new System.Drawing.Size(150, 452);
			this._tree.TabIndex = 0;
			// 
			// SettingsUIControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._contentPanel);
			this.Name = "SettingsUIControl";
			this.Size = new System.Drawing.Size(659, 452);
			this._contentPanel.ResumeLayout(false);
			this._splitContainer.Panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._splitContainer)).EndInit();
			this._splitContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._tree)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
