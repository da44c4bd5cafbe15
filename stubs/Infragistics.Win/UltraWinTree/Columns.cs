// Stand-in for Infragistics' Infragistics.Win.UltraWinTree column sets: the columns a node shows in the
// free-form view, with their layout and the node's cell values.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win.UltraWinTree
{
	public enum ColumnAutoSizeMode { Default, AllNodes, AllNodesWithDescendants }

	public enum NodeLayoutLabelPosition { Default, None }

	public class TreeColumnSettings
	{
		public UltraTreeColumnSetsCollection ColumnSets { get; } = new UltraTreeColumnSetsCollection();
	}

	public class UltraTreeColumnSetsCollection : List<UltraTreeColumnSet>
	{
	}

	public class UltraTreeColumnSet
	{
		public string Key { get; set; }

		public UIElementBorderStyle BorderStyleCell { get; set; }

		public UltraTreeNodeColumnsCollection Columns { get; } = new UltraTreeNodeColumnsCollection();
	}

	public class UltraTreeNodeColumnsCollection : List<UltraTreeNodeColumn>
	{
	}

	public class NodeLayoutInfo
	{
		public NodeLayoutLabelPosition LabelPosition { get; set; }

		public int SpanX { get; set; }

		public int SpanY { get; set; }

		public Size PreferredCellSize { get; set; }

		public Size PreferredLabelSize { get; set; }
	}

	public class UltraTreeNodeColumn
	{
		public string Key { get; set; }

		public Type DataType { get; set; } = typeof(string);

		public Appearance CellAppearance { get; set; }

		public ColumnAutoSizeMode AutoSizeMode { get; set; }

		public NodeLayoutInfo LayoutInfo { get; } = new NodeLayoutInfo();

		/// <summary>Sizes the column to its cells; nothing is measured here, the mode is kept.</summary>
		public void PerformAutoResize(ColumnAutoSizeMode mode) => AutoSizeMode = mode;
	}

	public class UltraTreeNodeCell
	{
		public object Value { get; set; }
	}

	public class NodeCellsCollection
	{
		private readonly UltraTreeNode _node;
		private readonly Dictionary<int, UltraTreeNodeCell> _cells = new Dictionary<int, UltraTreeNodeCell>();

		internal NodeCellsCollection(UltraTreeNode node)
		{
			_node = node;
		}

		public UltraTreeNodeCell this[int index]
		{
			get
			{
				if (!_cells.TryGetValue(index, out var cell))
					_cells[index] = cell = new UltraTreeNodeCell();
				return cell;
			}
		}
	}
}
