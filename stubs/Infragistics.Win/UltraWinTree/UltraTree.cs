// Stand-in for Infragistics' Infragistics.Win.UltraWinTree.UltraTree: a tree of keyed nodes. Activating,
// expanding and checking a node raise the cancelable Before… events and the After… events as the real
// tree does when callers set those properties.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
	public enum ViewStyle { Default, Standard, FreeForm }

	public enum NodeStyle { Default, Standard, CheckBox }

	public enum SortType { Default, None, Ascending, Descending }

	public enum ShowExpansionIndicator { Default, Always, Never, CheckOnExpand }

	public delegate void BeforeNodeChangedEventHandler(object sender, CancelableNodeEventArgs e);

	public delegate void AfterNodeChangedEventHandler(object sender, NodeEventArgs e);

	public delegate void BeforeCheckEventHandler(object sender, BeforeCheckEventArgs e);

	public class NodeEventArgs : EventArgs
	{
		public NodeEventArgs(UltraTreeNode node)
		{
			TreeNode = node;
		}

		public UltraTreeNode TreeNode { get; }
	}

	public class CancelableNodeEventArgs : NodeEventArgs
	{
		public CancelableNodeEventArgs(UltraTreeNode node) : base(node)
		{
		}

		public bool Cancel { get; set; }
	}

	public class BeforeCheckEventArgs : CancelableNodeEventArgs
	{
		public BeforeCheckEventArgs(UltraTreeNode node, CheckState newValue) : base(node)
		{
			NewValue = newValue;
		}

		public CheckState NewValue { get; }
	}

	public class Override
	{
		private Appearance _activeNodeAppearance, _headerAppearance, _nodeAppearance, _rowAppearance, _selectedNodeAppearance, _selectedRowAppearance;

		public ShowExpansionIndicator ShowExpansionIndicator { get; set; }

		public NodeStyle NodeStyle { get; set; }

		public SortType Sort { get; set; }

		public UltraTreeColumnSet ColumnSet { get; set; }

		public Appearance ActiveNodeAppearance => _activeNodeAppearance ?? (_activeNodeAppearance = new Appearance());

		public Appearance HeaderAppearance => _headerAppearance ?? (_headerAppearance = new Appearance());

		public Appearance NodeAppearance => _nodeAppearance ?? (_nodeAppearance = new Appearance());

		public Appearance RowAppearance => _rowAppearance ?? (_rowAppearance = new Appearance());

		public Appearance SelectedNodeAppearance => _selectedNodeAppearance ?? (_selectedNodeAppearance = new Appearance());

		public Appearance SelectedRowAppearance => _selectedRowAppearance ?? (_selectedRowAppearance = new Appearance());
	}

	public class UltraTree : UltraControlBase
	{
		private UltraTreeNode _activeNode;

		public UltraTree()
		{
			Nodes = new TreeNodesCollection(this, null);
		}

		public TreeNodesCollection Nodes { get; }

		public Override Override { get; } = new Override();

		public TreeColumnSettings ColumnSettings { get; } = new TreeColumnSettings();

		public Appearance Appearance { get; set; } = new Appearance();

		public ViewStyle ViewStyle { get; set; }

		public bool HideSelection { get; set; } = true;

		public bool ShowRootLines { get; set; } = true;

		public event BeforeNodeChangedEventHandler BeforeActivate;
		public event AfterNodeChangedEventHandler AfterActivate;
		public event BeforeNodeChangedEventHandler BeforeExpand;
		public event AfterNodeChangedEventHandler AfterExpand;
		public event BeforeCheckEventHandler BeforeCheck;
		public event AfterNodeChangedEventHandler AfterCheck;

		/// <summary>The active node; setting it raises BeforeActivate, which may cancel, then AfterActivate.</summary>
		public UltraTreeNode ActiveNode
		{
			get { return _activeNode; }
			set
			{
				if (_activeNode == value)
					return;
				if (value != null)
				{
					var before = new CancelableNodeEventArgs(value);
					BeforeActivate?.Invoke(this, before);
					if (before.Cancel)
						return;
				}
				_activeNode = value;
				if (value != null)
					AfterActivate?.Invoke(this, new NodeEventArgs(value));
			}
		}

		/// <summary>The node with the key anywhere in the tree; null when there is none.</summary>
		public UltraTreeNode GetNodeByKey(string key) => Nodes.Find(key);

		internal bool OnBeforeExpand(UltraTreeNode node)
		{
			var args = new CancelableNodeEventArgs(node);
			BeforeExpand?.Invoke(this, args);
			return !args.Cancel;
		}

		internal void OnAfterExpand(UltraTreeNode node) => AfterExpand?.Invoke(this, new NodeEventArgs(node));

		internal bool OnBeforeCheck(UltraTreeNode node, CheckState newValue)
		{
			var args = new BeforeCheckEventArgs(node, newValue);
			BeforeCheck?.Invoke(this, args);
			return !args.Cancel;
		}

		internal void OnAfterCheck(UltraTreeNode node) => AfterCheck?.Invoke(this, new NodeEventArgs(node));

		internal void OnNodeRemoved(UltraTreeNode node)
		{
			for (var active = _activeNode; active != null; active = active.Parent)
			{
				if (active == node)
				{
					_activeNode = null;
					break;
				}
			}
		}
	}

	public class UltraTreeNode
	{
		private bool _expanded;
		private CheckState _checkedState;
		private Override _override;
		private NodeCellsCollection _cells;

		public UltraTreeNode()
		{
			Nodes = new TreeNodesCollection(null, this);
		}

		public UltraTreeNode(string key) : this()
		{
			Key = key;
		}

		public UltraTreeNode(string key, string text) : this(key)
		{
			Text = text;
		}

		public string Key { get; set; }

		public string Text { get; set; }

		public object Tag { get; set; }

		public bool Visible { get; set; } = true;

		public bool Selected { get; set; }

		public UltraTreeNode Parent { get; internal set; }

		internal TreeNodesCollection ParentCollection { get; set; }

		public UltraTree Control => ParentCollection?.Tree;

		public TreeNodesCollection Nodes { get; }

		public List<object> LeftImages { get; } = new List<object>();

		public Override Override => _override ?? (_override = new Override());

		public NodeCellsCollection Cells => _cells ?? (_cells = new NodeCellsCollection(this));

		/// <summary>Expanding raises the tree's BeforeExpand, which may cancel, then AfterExpand.</summary>
		public bool Expanded
		{
			get { return _expanded; }
			set
			{
				if (_expanded == value)
					return;
				var tree = Control;
				// Collapsing a node sets the flag without raising any event in this stub, unlike
				// the real tree, which raises BeforeCollapse and AfterCollapse.
				if (value && tree != null && !tree.OnBeforeExpand(this))
					return;
				_expanded = value;
				if (value)
					tree?.OnAfterExpand(this);
			}
		}

		/// <summary>Checking raises the tree's BeforeCheck, which may cancel, then AfterCheck.</summary>
		public CheckState CheckedState
		{
			get { return _checkedState; }
			set
			{
				if (_checkedState == value)
					return;
				var tree = Control;
				if (tree != null && !tree.OnBeforeCheck(this, value))
					return;
				_checkedState = value;
				tree?.OnAfterCheck(this);
			}
		}

		public void Remove() => ParentCollection?.Remove(this);

		/// <summary>True when the node is a parent, grandparent, … of the other node.</summary>
		public bool IsAncestorOf(UltraTreeNode node)
		{
			for (var parent = node?.Parent; parent != null; parent = parent.Parent)
			{
				if (parent == this)
					return true;
			}
			return false;
		}

		public override string ToString() => Text ?? Key;
	}

	public class TreeNodesCollection : IEnumerable<UltraTreeNode>
	{
		private readonly List<UltraTreeNode> _nodes = new List<UltraTreeNode>();
		private readonly UltraTree _tree;
		private readonly UltraTreeNode _parentNode;

		internal TreeNodesCollection(UltraTree tree, UltraTreeNode parentNode)
		{
			_tree = tree;
			_parentNode = parentNode;
		}

		/// <summary>The tree the nodes are in, through their parent node when they are child nodes.</summary>
		internal UltraTree Tree => _tree ?? _parentNode?.Control;

		public int Count => _nodes.Count;

		public UltraTreeNode this[int index] => _nodes[index];

		public UltraTreeNode this[string key] => _nodes.Find(node => node.Key == key);

		public UltraTreeNode Add() => Add(new UltraTreeNode());

		public UltraTreeNode Add(string key) => Add(new UltraTreeNode(key));

		public UltraTreeNode Add(string key, string text) => Add(new UltraTreeNode(key, text));

		public UltraTreeNode Add(UltraTreeNode node)
		{
			Insert(_nodes.Count, node);
			return node;
		}

		/// <summary>
		/// No key check is made, so duplicate keys are kept, and the key indexer and GetNodeByKey
		/// return the first match they reach; the real tree requires keys to be unique across the
		/// whole tree and throws on a duplicate.
		/// </summary>
		public void Insert(int index, UltraTreeNode node)
		{
			node.Parent = _parentNode;
			node.ParentCollection = this;
			_nodes.Insert(index, node);
		}

		public void Remove(UltraTreeNode node)
		{
			if (!_nodes.Remove(node))
				return;
			Tree?.OnNodeRemoved(node);
			node.ParentCollection = null;
			node.Parent = null;
		}

		public void RemoveAt(int index) => Remove(_nodes[index]);

		public void Clear()
		{
			foreach (var node in _nodes.ToArray())
				Remove(node);
		}

		public int IndexOf(UltraTreeNode node) => _nodes.IndexOf(node);

		public bool Contains(UltraTreeNode node) => _nodes.Contains(node);

		internal UltraTreeNode Find(string key)
		{
			foreach (var node in _nodes)
			{
				if (node.Key == key)
					return node;
				var found = node.Nodes.Find(key);
				if (found != null)
					return found;
			}
			return null;
		}

		public IEnumerator<UltraTreeNode> GetEnumerator() => _nodes.GetEnumerator();

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
	}

	/// <summary>The checkbox element of a node.</summary>
	public class NodeCheckBoxUIElement : UIElement
	{
		public NodeCheckBoxUIElement(UIElement parent, UltraTreeNode node) : base(parent)
		{
			Node = node;
		}

		public UltraTreeNode Node { get; }
	}
}
