/*
 * Shows a settings browser, with a tree of settings categories and pages in the left pane of a
 * split container and the selected page's control in the right pane. Assigning Host builds the top
 * level of the tree, subscribes to host, category and reference events, and picks a starting page.
 * Deeper category nodes are created lazily by EnsureSettingsCategoryChildNodes when a node is
 * expanded or activated, or when it is needed to reveal a page. Every node is found again by a key
 * built from reference ids, so model events can be mapped back to nodes without storing them.
 * Activating a node resolves it to a page, asks listeners whether the current page may be left,
 * then swaps the shown control, disabling it under a message bar when the page is read-only.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Garletor.Desktop.Platform.Implementation;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.Settings;
using Garletor.Desktop.Platform.Themes;
using Garletor.Platform.UI;

using ElementHost = System.Windows.Forms.Integration.ElementHost;

using Garletor.Desktop.Platform.Services;
namespace Garletor.Platform.UI
{
    /// <summary>
    /// Serves both as the settings control itself (Control returns this, and it raises the
    /// page-change events) and as the host UI whose Host setter fills the tree. After construction
    /// alone the tree is empty.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class SettingsUIControl : UserControl, ISettingsControlUI, IAbstractSettingsHostUI
    {
        /// <summary>
        /// Assigned only through Host. Nearly every method dereferences it, so none of them may run
        /// before Host is set.
        /// </summary>
        private IAbstractSettingsHost _host;
        /// <summary>
        /// Page whose control is currently shown. It is null before the first activation and after
        /// RemoveNode drops the subtree holding it, and while it is null
        /// OnActiveSettingsPageChanging allows the change without asking listeners.
        /// </summary>
        private ISettingsPageReference _activeSettingsPage;
        /// <summary>
        /// False when a single visible root category is flattened, so its pages and subcategories
        /// sit directly in _tree.Nodes with no node of their own; add handlers then use it to route
        /// that category's new children to the top level.
        /// </summary>
        private bool _isShowingRootCategoryNodes;
        /// <summary>
        /// Built once in the constructor and reused; ShowSettingsControl docks it above a disabled,
        /// read-only page.
        /// </summary>
        private readonly LockedSettingsMessageControl _messageControl;
        /// <summary>
        /// Captured from the page before ShowSettingsControl runs, because that method reads it to
        /// set Enabled and to decide whether to add the message bar.
        /// </summary>
        private bool _isReadOnly;
        /// <summary>
        /// Re-entrancy guard held while AutoExpand changes Expanded states; a nested call made
        /// during that time does nothing.
        /// </summary>
        private bool _isAutoExpanding;
        /// <summary>
        /// Nodes that AutoExpand opened itself, so they can be collapsed again once the selection
        /// moves outside them. Nodes the user expands are never added here.
        /// </summary>
        private readonly List<UltraTreeNode> _autoExpandedNodes = new List<UltraTreeNode>();
        private readonly IMessageService _messageService;
        private readonly IExceptionHandlingService _exceptionHandlingService;
        private IContainer components;
        private Panel _contentPanel;
        private SplitContainer _splitContainer;
        private UltraTree _tree;

        /// <summary>
        /// InitializeComponent runs first because the tree it creates is published for theming at
        /// the end of the constructor.
        /// </summary>
        public SettingsUIControl(IMessageService messageService, IExceptionHandlingService exceptionHandlingService, IEventAggregator eventAggregator)
        {
            InitializeComponent();
            _messageService = messageService;
            _exceptionHandlingService = exceptionHandlingService;

            _messageControl = new LockedSettingsMessageControl(eventAggregator);
            _messageControl.Dock = DockStyle.Top;

            // Hands the tree to whatever subscribes to the theme event, so it can be styled the
            // same way as other WinForms controls.
            eventAggregator.Publish(new WinFormControlThemeEvent(_tree));
        }

        #region ISettingsControlUI Members

        public Control Control
        {
            get { return this; }
        }

        #region Events
        /// <summary>
        /// Raised with the page being left and a cancel flag passed by reference. Setting the flag
        /// to true cancels the tree activation in _tree_BeforeActivate.
        /// </summary>
        public event SettingsPageReferenceCancelEventHandler ActiveSettingsPageChanging;
        public event SettingsPageReferenceEventHandler ActiveSettingsPageChanged;
        #endregion

        #endregion

        #region IAbstractSettingsHostUI Members

        /// <summary>
        /// Each assignment adds tree and host handlers and appends nodes without clearing earlier
        /// ones. The order matters: the nodes must exist before UpdateActiveSettingsPage searches
        /// them, and that call must run before the visibility check at the end.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(null)]
        public IAbstractSettingsHost Host
        {
            get { return _host; }
            set
            {
                _host = value;
                _tree.BeforeExpand += new BeforeNodeChangedEventHandler(_tree_BeforeExpand);
                _tree.BeforeActivate += new BeforeNodeChangedEventHandler(_tree_BeforeActivate);
                _tree.AfterActivate += new AfterNodeChangedEventHandler(_tree_AfterActivate);

                // Only categories that pass the host's filter count toward the layout decision
                // below.
                List<ISettingsPageCategoryReference> visibleCategories = new List<ISettingsPageCategoryReference>();
                foreach (ISettingsPageCategoryReference reference in _host.SettingsPageCategories)
                {
                    if (ShouldDisplay(reference))
                    {
                        visibleCategories.Add(reference);
                    }
                }

                // With two or more visible categories, or when the host asks for it, each category
                // gets a root node. With exactly one category and no such request, its pages and
                // subcategories are built straight into _tree.Nodes. With none, the tree stays
                // empty and the flag stays true.
                if (visibleCategories.Count > 1 || Host.DisplaySingleRootCategoryNode)
                {
                    _isShowingRootCategoryNodes = true;
                    foreach (ISettingsPageCategoryReference visibleCategory in visibleCategories)
                    {
                        _tree.Nodes.Add(CreateCategoryNode(visibleCategory));
                    }
                }
                else if (visibleCategories.Count == 1 && !Host.DisplaySingleRootCategoryNode)
                {
                    _isShowingRootCategoryNodes = false;
                    // Built eagerly here, since the flattened category has no node whose expansion
                    // could populate it later.
                    EnsureSettingsCategoryChildNodes(_tree.Nodes, visibleCategories[0]);
                }
                else
                {
                    _isShowingRootCategoryNodes = true;
                }

                // Root-level changes arrive from the host itself; changes inside a category are
                // subscribed to when that category's children are built.
                _host.SettingsPageCategoryAdded += OnSettingsPageCategoryAdded;
                _host.SettingsPageCategoryRemoved += OnSettingsPageCategoryRemoved;
                _host.SettingsPageCategoryMoved += OnSettingsPageCategoryMoved;
                // Selects the host's chosen page, or the first page found when the host has none.
                UpdateActiveSettingsPage();
                // Example: a lone root node with at most one child leaves nothing to navigate, so
                // the tree pane is hidden unless the host demands the hierarchy.
                if (!Host.AlwaysShowSettingsHierarchy && _tree.Nodes.Count == 1 && _tree.Nodes[0].Nodes.Count <= 1)
                {
                    _tree.Visible = false;
                    _splitContainer.Panel1Collapsed = true;
                }
            }
        }

        public Control GetTreeControl()
        {
            return _tree;
        }

        /// <summary>
        /// Tag carries the reference, which is how IsCategoryNode and IsPageNode tell nodes apart.
        /// Key is the global id used for every later lookup.
        /// </summary>
        private UltraTreeNode CreateCategoryNode(ISettingsPageCategoryReference settingsPageCategoryReference)
        {
            UltraTreeNode node = new UltraTreeNode
            {
                Tag = settingsPageCategoryReference,
                Key = MakeGlobalId(settingsPageCategoryReference)
            };
            // CheckOnExpand keeps an expander on a node whose children are not built yet, and
            // removes it only after an expand finds nothing.
            node.Override.ShowExpansionIndicator = ShowExpansionIndicator.CheckOnExpand;
            UpdateCategoryNode(settingsPageCategoryReference, node);
            // Subscribes for name, description and icon changes on every call, including when a
            // node is created again for the same reference.
            AttachEventHandlers(settingsPageCategoryReference);
            return node;
        }

        /// <summary>
        /// Refreshes the text and the single 16x16 left image; the application icon fills in when
        /// the category has none.
        /// </summary>
        private void UpdateCategoryNode(ISettingsPageCategoryReference settingsPageCategoryReference, UltraTreeNode node)
        {
            node.Text = settingsPageCategoryReference.Name;
            node.LeftImages.Clear();
            if (settingsPageCategoryReference.Icon != null)
            {
                // Clearing first keeps repeated refreshes from stacking images.
                node.LeftImages.Add(IconUtil.IconToBitmap(settingsPageCategoryReference.Icon, 16, 16));
            }
            else
            {
                node.LeftImages.Add(IconUtil.IconToBitmap(StudioIconSelector.GetApplicationIcon(), 16, 16));
            }
        }

        private UltraTreeNode CreatePageNode(ISettingsPageReference settingsPageReference)
        {
            UltraTreeNode node = new UltraTreeNode
            {
                Tag = settingsPageReference,
                Key = MakeGlobalId(settingsPageReference)
            };
            UpdatePageNode(settingsPageReference, node);
            AttachEventHandlers(settingsPageReference);
            return node;
        }

        /// <summary>
        /// Page nodes show text only, so this is the whole refresh for name, description and icon
        /// events.
        /// </summary>
        private void UpdatePageNode(ISettingsPageReference settingsPageReference, UltraTreeNode node)
        {
            node.Text = settingsPageReference.Name;
        }

        /// <summary>
        /// Brings the tree and the right pane in line with the host's ActiveSettingsPage. When the
        /// host has none, the first page found depth-first is chosen instead.
        /// </summary>
        public void UpdateActiveSettingsPage()
        {
            if (_host.ActiveSettingsPage == null)
            {
                AdjustActiveSettingsPageCore(_tree.Nodes);
                return;
            }

            // Expanding the path first ensures the page node exists by the time it is looked up by
            // key below.
            EnsureSettingsPageNodeVisible(_host.ActiveSettingsPage);
            UltraTreeNode node = _tree.GetNodeByKey(MakeGlobalId(_host.ActiveSettingsPageCategory));
            // The control is shown before any node is selected, and _activeSettingsPage is not
            // changed here.
            object control = Host.GetInitializedPage(_host.ActiveSettingsPage).GetControl();
            _isReadOnly = _host.ActiveSettingsPage.IsReadOnly;
            if (control != null)
            {
                ShowSettingsControl(control);
            }
            if (node != null)
            {
                EnsureSettingsCategoryChildNodes(node);
                AutoExpand(node, true);
                string key = MakeGlobalId(_host.ActiveSettingsPage);
                UltraTreeNode pageNode = _tree.GetNodeByKey(key);
                if (pageNode != null)
                {
                    SelectNode(pageNode);
                    return;
                }
            }
            else
            {
                // In the flattened layout the page's root category has no node, but the page may
                // still be a top-level node.
                if (!_isShowingRootCategoryNodes)
                {
                    string key = MakeGlobalId(_host.ActiveSettingsPage);
                    UltraTreeNode pageNode = _tree.GetNodeByKey(key);
                    if (pageNode != null)
                    {
                        SelectNode(pageNode);
                        return;
                    }
                }
            }
            // Reached when the page node could not be found; the first page in the tree takes its
            // place and is written back to the host.
            AdjustActiveSettingsPageCore(_tree.Nodes);
        }

        /// <summary>
        /// Depth-first, in node order, building category children as it descends. The first page
        /// node found becomes the host's page and is selected, and true stops the search. Pages
        /// precede subcategories at each level, so a category's own pages win. Example: [CatA
        /// (empty), CatB [Page1]] builds CatA, finds nothing, then picks Page1.
        /// </summary>
        private bool AdjustActiveSettingsPageCore(TreeNodesCollection nodes)
        {
            foreach (UltraTreeNode node in nodes)
            {
                if (IsPageNode(node))
                {
                    Host.ActiveSettingsPage = (ISettingsPageReference)node.Tag;
                    SelectNode(node);
                    return true;
                }
                EnsureSettingsCategoryChildNodes(node);
                TreeNodesCollection childNodes = node.Nodes;
                if (childNodes.Count > 0)
                {
                    if (AdjustActiveSettingsPageCore(childNodes))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// When collapsePreviousNodes is true, it closes the earlier auto-expanded nodes that are
        /// not ancestors of the target. It then opens the target if it is closed and records it, so
        /// only nodes opened here are ever closed here.
        /// </summary>
        private void AutoExpand(UltraTreeNode node, bool collapsePreviousNodes)
        {
            if (!_isAutoExpanding)
            {
                _isAutoExpanding = true;
                if (collapsePreviousNodes)
                {
                    // Walks backwards so that RemoveAt does not shift the entries still to be
                    // visited.
                    for (int i = _autoExpandedNodes.Count - 1; i >= 0; --i)
                    {
                        UltraTreeNode autoExpandedNode = _autoExpandedNodes[i];
                        if (!autoExpandedNode.IsAncestorOf(node))
                        {
                            autoExpandedNode.Expanded = false;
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
        }

        /// <summary>
        /// Maps a node to the page it stands for. A page node maps to its own reference. A category
        /// with no visible pages falls through to its first subcategory, repeatedly, and the result
        /// is null once a category with no subcategories is reached. Example: A has no visible
        /// pages and subcategories [B, C], B has visible page P, so the result is P.
        /// </summary>
        private ISettingsPageReference GetActiveSettingsPage(UltraTreeNode node)
        {
            if (node == null)
            {
                return null;
            }
            if (IsCategoryNode(node))
            {
                ISettingsPageCategoryReference categoryReference = (ISettingsPageCategoryReference)node.Tag;
                while (Host.GetInitializedCategory(categoryReference).SettingsPages.Where(ShouldDisplay).Count() == 0)
                {
                    if (categoryReference.SettingsPageCategory.SettingsPageCategories.Count == 0)
                    {
                        return null;
                    }
                    // Always the first subcategory, whether or not the filter would display it.
                    categoryReference = categoryReference.SettingsPageCategory.SettingsPageCategories[0];
                }
                return categoryReference.SettingsPageCategory.SettingsPages.FirstOrDefault(ShouldDisplay);
            }
            return (ISettingsPageReference)node.Tag;
        }

        private void EnsureSettingsCategoryChildNodes(UltraTreeNode categoryNode)
        {
            ISettingsPageCategoryReference categoryReference = (ISettingsPageCategoryReference)categoryNode.Tag;
            EnsureSettingsCategoryChildNodes(categoryNode.Nodes, categoryReference);
        }

        /// <summary>
        /// Builds children only when the collection is empty, so repeated calls after a successful
        /// build add nothing. Visible pages go in first and visible subcategories after them, an
        /// order that GetNumberOfVisibleSettingsPages and the insert handlers depend on.
        /// </summary>
        private void EnsureSettingsCategoryChildNodes(TreeNodesCollection nodes, ISettingsPageCategoryReference categoryReference)
        {
            if (nodes.Count == 0)
            {
                ISettingsPageCategory category = Host.GetInitializedCategory(categoryReference);
                foreach (ISettingsPageReference pageReference in category.SettingsPages)
                {
                    if (ShouldDisplay(pageReference))
                    {
                        nodes.Add(CreatePageNode(pageReference));
                    }
                }
                foreach (ISettingsPageCategoryReference nestedCategoryReference in category.SettingsPageCategories)
                {
                    if (ShouldDisplay(nestedCategoryReference))
                    {
                        nodes.Add(CreateCategoryNode(nestedCategoryReference));
                    }
                }
                // Hides a leading "General" page node instead of removing it, so it still counts
                // toward insert indices and can still be activated.
                HideGeneralSettingsNode(nodes);
                // Structural changes inside this category are observed only from the point its
                // children are first built.
                AttachEventHandlers(category);
            }
        }

        /// <summary>
        /// Climbs to the page's root category and continues only if that root has a node. In the
        /// flattened layout it has none, so nothing is expanded from here.
        /// </summary>
        private void EnsureSettingsPageNodeVisible(ISettingsPageReference settingsPage)
        {
            ISettingsPageCategoryReference rootCategory = settingsPage.Category;
            while (rootCategory.Parent != null)
            {
                rootCategory = rootCategory.Parent;
            }
            UltraTreeNode ancestorNode = _tree.GetNodeByKey(MakeGlobalId(rootCategory));
            if (ancestorNode != null)
            {
                EnsureSettingsPageNodeVisible(ancestorNode, settingsPage);
            }
        }

        /// <summary>
        /// Builds the category chain root-first, then starts from the highest category that has a
        /// node. Example: chain [Root, Mid, Leaf] where Root has a node gives i=1. Each pass builds
        /// and expands the current node and then finds the next category by Tag identity: Mid at
        /// i=1, Leaf at i=2, and at i=3 Leaf is only expanded.
        /// </summary>
        private void EnsureSettingsPageNodeVisible(UltraTreeNode ancestorNode, ISettingsPageReference settingsPage)
        {
            List<ISettingsPageCategoryReference> categories = new List<ISettingsPageCategoryReference>();
            ISettingsPageCategoryReference category = settingsPage.Category;
            categories.Add(category);
            while (category.Parent != null)
            {
                category = category.Parent;
                categories.Insert(0, category);
            }
            UltraTreeNode node = _tree.GetNodeByKey(MakeGlobalId(categories[0]));
            int i = 1;
            // In the flattened layout categories[0] has no node, so the search moves on to its
            // child, which sits at the top level.
            while (node == null && i < categories.Count)
            {
                node = _tree.GetNodeByKey(MakeGlobalId(categories[i]));
                i++;
            }
            if (node == null)
            {
                return;
            }
            EnsureSettingsCategoryChildNodes(node);
            for (; i <= categories.Count; i++)
            {
                EnsureSettingsCategoryChildNodes(node);
                AutoExpand(node, false);
                if (i < categories.Count)
                {
                    foreach (UltraTreeNode categoryNode in node.Nodes)
                    {
                        if (categoryNode.Tag == categories[i])
                        {
                            node = categoryNode;
                            break;
                        }
                    }
                }
            }
        }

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
        /// Covers additions, removals and moves of pages and nested categories within a category
        /// whose children have been built.
        /// </summary>
        private void AttachEventHandlers(ISettingsPageCategory category)
        {
            category.SettingsPageAdded += OnSettingsPageAdded;
            category.SettingsPageRemoved += OnSettingsPageRemoved;
            category.SettingsPageCategoryAdded += OnSettingsPageCategoryAdded;
            category.SettingsPageCategoryRemoved += OnSettingsPageCategoryRemoved;
            category.SettingsPageCategoryMoved += OnSettingsPageCategoryMoved;
        }

        /// <summary>
        /// Returns true when nothing is shown yet or no one listens. Otherwise every subscriber
        /// receives the same flag by reference, so the value left after the last subscriber decides
        /// the outcome.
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
                ActiveSettingsPageChanging(_activeSettingsPage, ref cancel);
                return !cancel;
            }
            return true;
        }

        private void OnActiveSettingsPageChanged(ISettingsPageReference settingPageReference)
        {
            ActiveSettingsPageChanged?.Invoke(settingPageReference);
        }

        /// <summary>
        /// Builds a category's children just before it opens, which is what makes the tree lazy.
        /// </summary>
        private void _tree_BeforeExpand(object sender, CancelableNodeEventArgs e)
        {
            if (IsCategoryNode(e.TreeNode))
            {
                EnsureSettingsCategoryChildNodes(e.TreeNode);
            }
        }

        /// <summary>
        /// Asks listeners only when the target resolves to a different page. Clicking a category
        /// whose first page is already shown does not prompt, while a category that resolves to no
        /// page (null) does.
        /// </summary>
        private void _tree_BeforeActivate(object sender, CancelableNodeEventArgs e)
        {
            if (_activeSettingsPage != null && GetActiveSettingsPage(e.TreeNode) != _activeSettingsPage)
            {
                e.Cancel = !OnActiveSettingsPageChanging();
            }
        }

        /// <summary>
        /// Builds and expands a clicked category, resolves the node to a page, reveals that page,
        /// and swaps the right pane only when the page differs. If creation throws, the handling
        /// service reports it, the pane stays empty and _activeSettingsPage keeps its previous
        /// value, which ActiveSettingsPageChanged then reports.
        /// </summary>
        private void _tree_AfterActivate(object sender, NodeEventArgs e)
        {
            if (IsCategoryNode(e.TreeNode))
            {
                EnsureSettingsCategoryChildNodes(e.TreeNode);
                AutoExpand(e.TreeNode, true);
            }
            ISettingsPageReference activeSettingsPage = GetActiveSettingsPage(e.TreeNode);
            if (activeSettingsPage == null)
            {
                return;
            }
            EnsureSettingsPageNodeVisible(e.TreeNode, activeSettingsPage);
            if (_activeSettingsPage != activeSettingsPage)
            {
                // Cleared before creating the new page, so the old control does not stay visible
                // if creation fails.
                HideSettingsControl();
                try
                {
                    object control = Host.GetInitializedPage(activeSettingsPage).GetControl();
                    _isReadOnly = activeSettingsPage.IsReadOnly;
                    if (control != null)
                    {
                        ShowSettingsControl(control);
                    }
                    else
                    {
                        // A page that yields no control still becomes the active page, but with an
                        // empty pane.
                        _messageService.ShowError("No settings page control specified.");
                    }
                    _activeSettingsPage = activeSettingsPage;
                }
                catch (Exception ex)
                {
                    _exceptionHandlingService.HandleException(ex, "Failed to create setting page.");
                }
                OnActiveSettingsPageChanged(_activeSettingsPage);
            }
        }

        /// <summary>
        /// Detaches WPF content and disposes any ElementHost, then removes the remaining WinForms
        /// controls without disposing them.
        /// </summary>
        private void HideSettingsControl()
        {
            ClearElementHost(_splitContainer.Panel2);
            _splitContainer.Panel2.Controls.Clear();
        }

        public void ClearElementHost(Panel panel)
        {
            foreach (Control control in panel.Controls)
            {
                ElementHost elementHost = control as ElementHost;
                if (elementHost != null)
                {
                    // Clearing Child before Dispose detaches the WPF element from the host.
                    elementHost.Child = null;
                    elementHost.Dispose();
                }
            }
        }

        /// <summary>
        /// Accepts a WinForms Control directly and wraps anything else as a WPF UIElement in a new
        /// ElementHost. A value of neither kind ends up as a host with a null child.
        /// </summary>
        private void ShowSettingsControl(object control)
        {
            ClearElementHost(_splitContainer.Panel2);
            _splitContainer.Panel2.Controls.Clear();
            Control activeControl = null;
            if (control is Control)
            {
                activeControl = control as Control;
            }
            else
            {
                var elementHost = new ElementHost();
                elementHost.Child = control as System.Windows.UIElement;
                activeControl = elementHost;
            }
            activeControl.Dock = DockStyle.Fill;
            // Read-only pages stay visible but cannot be edited, and the message bar is added on
            // top of them.
            activeControl.Enabled = !_isReadOnly;
            _splitContainer.Panel2.Controls.Add(activeControl);
            if (_isReadOnly)
            {
                _splitContainer.Panel2.Controls.Add(_messageControl);
            }
        }

        /// <summary>
        /// The sender is the host or a category. The new node goes under the parent's node, or into
        /// the top level for root categories or children of a flattened root. The handler returns
        /// early when the parent has no node yet, leaving the lazy build to pick the category up
        /// later.
        /// </summary>
        private void OnSettingsPageCategoryAdded(object sender, SettingsPageCategoryEventArgs e)
        {
            ISettingsPageCategoryContainer container = (ISettingsPageCategoryContainer)sender;
            int index = IndexOf(e.SettingsPageCategoryReference, container);
            if (index == -1)
            {
                return;
            }
            TreeNodesCollection nodes;
            if (e.SettingsPageCategoryReference.Parent != null)
            {
                UltraTreeNode node = _tree.GetNodeByKey(MakeGlobalId(e.SettingsPageCategoryReference.Parent));
                if (node == null)
                {
                    if (!_isShowingRootCategoryNodes &&
                        e.SettingsPageCategoryReference.Parent.Parent == null &&
                        ShouldDisplay(e.SettingsPageCategoryReference.Parent))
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
                    nodes = node.Nodes;
                }
            }
            else
            {
                nodes = _tree.Nodes;
            }
            ISettingsPageCategory category = sender as ISettingsPageCategory;
            int offset = -1;
            if (category != null)
            {
                // Inside a category the leading page nodes come first, so subcategory positions
                // are offset. Example: two page nodes plus new index 1 gives Insert at 3.
                offset = GetNumberOfVisibleSettingsPages(nodes) + index;
            }
            else
            {
                offset = index;
            }
            UltraTreeNode newNode = CreateCategoryNode(e.SettingsPageCategoryReference);
            nodes.Insert(offset, newNode);
            InitializeAllSettingsPages(newNode);
        }

        /// <summary>
        /// Moves ActiveNode to the new node, then to each of its current children, then back to the
        /// node that was active before, so the activation handlers run for each while the final
        /// selection returns where it was.
        /// </summary>
        private void InitializeAllSettingsPages(UltraTreeNode node)
        {
            UltraTreeNode parentNode = _tree.ActiveNode;
            _tree.ActiveNode = node;
            TreeNodesCollection childNodes = _tree.ActiveNode.Nodes;
            foreach (UltraTreeNode childNode in childNodes)
            {
                _tree.ActiveNode = childNode;
            }
            _tree.ActiveNode = parentNode;
        }

        /// <summary>
        /// GetNode yields null for a category without a node, and RemoveNode ignores null.
        /// </summary>
        private void OnSettingsPageCategoryRemoved(object sender, SettingsPageCategoryEventArgs e)
        {
            UltraTreeNode node = GetNode(e.SettingsPageCategoryReference);
            RemoveNode(node);
        }

        /// <summary>
        /// Re-inserts the node at its new visible position among its current siblings. Under a
        /// category the index is shifted past the leading page nodes, as in
        /// OnSettingsPageCategoryAdded.
        /// </summary>
        private void OnSettingsPageCategoryMoved(object sender, SettingsPageCategoryEventArgs e)
        {
            ISettingsPageCategoryContainer container = (ISettingsPageCategoryContainer)sender;
            UltraTreeNode node = _tree.GetNodeByKey(MakeGlobalId(e.SettingsPageCategoryReference));
            if (node == null)
            {
                return;
            }
            TreeNodesCollection nodes = node.Parent != null ? node.Parent.Nodes : _tree.Nodes;
            int index = IndexOf(e.SettingsPageCategoryReference, container);
            ISettingsPageCategory category = sender as ISettingsPageCategory;
            if (category != null)
            {
                index = index + GetNumberOfVisibleSettingsPages(nodes);
            }
            nodes.Remove(node);
            nodes.Insert(index, node);
        }

        private void OnSettingsPageRemoved(object sender, SettingsPageEventArgs e)
        {
            UltraTreeNode node = GetNode(e.SettingsPageReference);
            RemoveNode(node);
        }

        /// <summary>
        /// Pages lead their category's children, so the visible index is used unchanged. Without a
        /// parent node, the page is placed only when its category is the flattened root.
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
                if (!_isShowingRootCategoryNodes &&
                    e.SettingsPageReference.Category.Parent == null && ShouldDisplay(e.SettingsPageReference.Category))
                {
                    _tree.Nodes.Insert(index, CreatePageNode(e.SettingsPageReference));
                }
            }
        }

        /// <summary>
        /// Nodes not built yet or filtered out are not found by key and are skipped; the same
        /// lookup-and-refresh pattern is used by the handlers below.
        /// </summary>
        private void OnSettingsPageCategoryNameChanged(object sender, EventArgs e)
        {
            ISettingsPageCategoryReference categoryReference = (ISettingsPageCategoryReference)sender;
            UltraTreeNode node = _tree.GetNodeByKey(MakeGlobalId(categoryReference));
            if (node != null)
            {
                UpdateCategoryNode(categoryReference, node);
            }
        }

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

        private void OnSettingsPageIconChanged(object sender, EventArgs e)
        {
            ISettingsPageReference pageReference = (ISettingsPageReference)sender;
            UltraTreeNode node = _tree.GetNodeByKey(MakeGlobalId(pageReference));
            if (node != null)
            {
                UpdatePageNode(pageReference, node);
            }
        }

        private bool IsCategoryNode(UltraTreeNode node)
        {
            return node.Tag is ISettingsPageCategoryReference;
        }

        private bool IsPageNode(UltraTreeNode node)
        {
            return node.Tag is ISettingsPageReference;
        }

        /// <summary>
        /// Joins the reference's UniqueId with each ancestor's, leaf first, separated by dots.
        /// Example: category C under B under A gives "C.B.A". Node keys are built only through
        /// these two methods, so lookups match.
        /// </summary>
        private string MakeGlobalId(ISettingsPageCategoryReference r)
        {
            StringBuilder buffer = new StringBuilder();
            buffer.Append(r.UniqueId);
            for (ISettingsPageCategoryReference p = r.Parent; p != null; p = p.Parent)
            {
                buffer.Append('.');
                buffer.Append(p.UniqueId);
            }
            return buffer.ToString();
        }

        /// <summary>
        /// Same scheme starting from the page. Example: page P in category C above gives "P.C.B.A".
        /// </summary>
        private string MakeGlobalId(ISettingsPageReference r)
        {
            StringBuilder buffer = new StringBuilder();
            buffer.Append(r.UniqueId);
            for (ISettingsPageCategoryReference p = r.Category; p != null; p = p.Parent)
            {
                buffer.Append('.');
                buffer.Append(p.UniqueId);
            }
            return buffer.ToString();
        }

        /// <summary>
        /// With no filter on the host, everything is displayed.
        /// </summary>
        private bool ShouldDisplay(ISettingsPageReference settingsPageReference)
        {
            return _host.Filter == null || _host.Filter.ShouldDisplay(settingsPageReference);
        }

        private bool ShouldDisplay(ISettingsPageCategoryReference settingsPageCategoryReference)
        {
            return _host.Filter == null || _host.Filter.ShouldDisplay(settingsPageCategoryReference);
        }

        /// <summary>
        /// Counts visible siblings up to and including the match, giving its position among visible
        /// siblings. Example: [A visible, B hidden, C visible] gives C the index 1, and B the index
        /// 0 because it is not counted. The result is -1 only when the reference is absent or when
        /// it is hidden with no visible sibling before it.
        /// </summary>
        private int IndexOf(ISettingsPageCategoryReference settingsPageCategoryReference,
                            ISettingsPageCategoryContainer categories)
        {
            int index = -1;
            foreach (ISettingsPageCategoryReference reference in categories.SettingsPageCategories)
            {
                if (ShouldDisplay(reference))
                {
                    ++index;
                }
                if (reference == settingsPageCategoryReference)
                {
                    return index;
                }
            }
            return -1;
        }

        private int IndexOf(ISettingsPageReference settingsPageReference, ISettingsPageCategory category)
        {
            int index = -1;
            foreach (ISettingsPageReference reference in category.SettingsPages)
            {
                if (ShouldDisplay(reference))
                {
                    ++index;
                }
                if (reference == settingsPageReference)
                {
                    return index;
                }
            }
            return -1;
        }

        /// <summary>
        /// Counts nodes up to the first non-page node, including a hidden General node, because
        /// Insert positions refer to the whole collection rather than to visible nodes.
        /// </summary>
        private int GetNumberOfVisibleSettingsPages(TreeNodesCollection nodes)
        {
            int i = 0;
            foreach (UltraTreeNode node in nodes)
            {
                if (!IsPageNode(node))
                {
                    break;
                }
                ++i;
            }
            return i;
        }

        private void HideGeneralSettingsNode(TreeNodesCollection nodes)
        {
            UltraTreeNode generalSettingsNode = GetGeneralSettingsNode(nodes);
            if (generalSettingsNode != null)
            {
                generalSettingsNode.Visible = false;
            }
        }

        /// <summary>
        /// Only the first node is checked, matching where EnsureSettingsCategoryChildNodes places
        /// pages.
        /// </summary>
        private UltraTreeNode GetGeneralSettingsNode(TreeNodesCollection nodes)
        {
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
            // Matches either the localized resource text or the literal "General".
            return node != null && IsPageNode(node) && IsGeneralText(node.Text);
        }

        private bool IsGeneralText(string text)
        {
            return Object.Equals(text, StringResources.General_SettingsPage) ||
                Object.Equals(text, "General");
        }

        /// <summary>
        /// A hidden node, such as General, is represented by selecting its parent. A hidden
        /// top-level node leaves the selection unchanged.
        /// </summary>
        private void SelectNode(UltraTreeNode node)
        {
            if (node.Visible)
            {
                _tree.ActiveNode = node;
                node.Selected = true;
            }
            else
            {
                if (node.Parent != null)
                {
                    _tree.ActiveNode = node.Parent;
                    node.Parent.Selected = true;
                }
            }
        }

        /// <summary>
        /// When the removed subtree holds the active page's node, selection moves to the removed
        /// node's parent, or for a top-level node to the first visible root node. That target is
        /// captured before Remove because Parent is gone afterwards. Clearing _activeSettingsPage
        /// first lets the change go ahead without asking listeners.
        /// </summary>
        private void RemoveNode(UltraTreeNode node)
        {
            if (node != null)
            {
                var isAncestorActiveNode = IsDescendent(GetNode(_activeSettingsPage), node);
                UltraTreeNode parentOrRoot = isAncestorActiveNode ? GetParentOrRootNode(node) :  null;
                node.Remove();
                if (parentOrRoot != null)
                {
                    _activeSettingsPage = null;
                    SelectNode(parentOrRoot);
                }
            }
        }

        /// <summary>
        /// Walks up from node0 through its parents. The result is true when node1 is node0 itself
        /// or one of its ancestors, and false at the top of the tree or for a null argument.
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
            UltraTreeNode parent = node.Parent;
            if (parent == null)
            {
                return GetRootNode();
            }
            return parent;
        }

        /// <summary>
        /// First visible top-level node, or null when every top-level node is hidden or there are
        /// none.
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

        /// <summary>
        /// A null reference gives a null node, which covers RemoveNode's lookup when no page is
        /// active.
        /// </summary>
        private UltraTreeNode GetNode(ISettingsPageReference pageReference)
        {
            if (pageReference != null)
            {
                return _tree.GetNodeByKey(MakeGlobalId(pageReference));
            }
            return null;
        }

        private UltraTreeNode GetNode(ISettingsPageCategoryReference categoryReference)
        {
            if (categoryReference != null)
            {
                return _tree.GetNodeByKey(MakeGlobalId(categoryReference));
            }
            return null;
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
            _contentPanel = new Panel();
            _splitContainer = new SplitContainer();
            _tree = new UltraTree();
            _contentPanel.SuspendLayout();
            ((ISupportInitialize)_splitContainer).BeginInit();
            _splitContainer.Panel1.SuspendLayout();
            _splitContainer.SuspendLayout();
            ((ISupportInitialize)_tree).BeginInit();
            SuspendLayout();
            _contentPanel.Controls.Add(_splitContainer);
            _contentPanel.Dock = DockStyle.Fill;
            _contentPanel.Location = new Point(0, 0);
            _contentPanel.Name = "_contentPanel";
            _contentPanel.Size = new Size(659, 452);
            _contentPanel.TabIndex = 1;
            _splitContainer.CausesValidation = false;
            _splitContainer.Dock = DockStyle.Fill;
            _splitContainer.Location = new Point(0, 0);
            _splitContainer.Name = "_splitContainer";
            _splitContainer.Panel1.CausesValidation = false;
            _splitContainer.Panel1.Controls.Add(_tree);
            _splitContainer.Panel1.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            _splitContainer.Panel1.ForeColor = Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(30)))), ((int)(((byte)(44)))));
            _splitContainer.Panel2.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            _splitContainer.Panel2.ForeColor = Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(30)))), ((int)(((byte)(44)))));
            _splitContainer.Size = new Size(659, 452);
            _splitContainer.SplitterDistance = 150;
            _splitContainer.TabIndex = 0;
            appearance.ForeColor = Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(30)))), ((int)(((byte)(44)))));
            _tree.Appearance = appearance;
            _tree.CausesValidation = false;
            _tree.Dock = DockStyle.Fill;
            _tree.HideSelection = false;
            _tree.Location = new Point(0, 0);
            _tree.Name = "_tree";
            _tree.Size = new Size(150, 452);
            _tree.TabIndex = 0;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_contentPanel);
            Name = "SettingsUIControl";
            Size = new Size(659, 452);
            _contentPanel.ResumeLayout(false);
            _splitContainer.Panel1.ResumeLayout(false);
            ((ISupportInitialize)_splitContainer).EndInit();
            _splitContainer.ResumeLayout(false);
            ((ISupportInitialize)_tree).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
