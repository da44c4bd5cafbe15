using System.Drawing;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.DesktopEditor.Control.Support
{
	/// <summary>
	/// One laid-out row of an edit control: the content between two nodes, with the colours and
	/// states the control draws it with. Its neighbours are the rows before and after it in the
	/// owning control's <see cref="IEditControl.Rows"/>.
	/// </summary>
	public class RowInfo : IRowInfo
	{
		/// <summary>
		/// How much of the selection colour a shaded row takes on, out of 255.
		/// </summary>
		private const int ShadingAlpha = 64;

		private readonly IEditControl _owner;

		public RowInfo(IEditControl owner, IAbstractContentNode startsAfter, IAbstractContentNode endsBefore, int rowNumber)
		{
			_owner = owner;
			StartsAfter = startsAfter;
			EndsBefore = endsBefore;
			RowNumber = rowNumber;
			FundamentalBackColor = SystemColors.Window;
			HighlightBackColor = SystemColors.Info;
		}

		public IAbstractContentNode StartsAfter { get; set; }

		public IAbstractContentNode EndsBefore { get; set; }

		public int RowNumber { get; set; }

		public bool Active { get; set; }

		public bool Highlighted { get; set; }

		public Shading Shaded { get; set; }

		public bool Hidden { get; set; }

		/// <summary>
		/// Where the control last laid the row out, in client coordinates.
		/// </summary>
		public Rectangle Bounds { get; set; }

		public Color FundamentalBackColor { get; set; }

		public Color HighlightBackColor { get; set; }

		/// <summary>
		/// True when the owner's selection starts in this row.
		/// </summary>
		public bool Selected
		{
			get
			{
				IContentSelection selection = _owner?.Selection;
				return selection != null && selection.FromRow == this;
			}
		}

		public Color EffectiveBackColor
		{
			get
			{
				if (Highlighted)
				{
					return HighlightBackColor;
				}
				if (Shaded == Shading.Shaded || Selected)
				{
					return GetShadedColor(FundamentalBackColor);
				}
				return FundamentalBackColor;
			}
		}

		public Color GetShadedColor(Color color)
		{
			Color shade = SystemColors.Highlight;
			return Color.FromArgb(
				(color.R * (255 - ShadingAlpha) + shade.R * ShadingAlpha) / 255,
				(color.G * (255 - ShadingAlpha) + shade.G * ShadingAlpha) / 255,
				(color.B * (255 - ShadingAlpha) + shade.B * ShadingAlpha) / 255);
		}

		public bool ContainsRevisions
		{
			get { return ContainsRevision(revision => true); }
		}

		public bool ContainsTrackChanges
		{
			get { return ContainsRevision(revision => revision.Properties.RevisionType == RevisionType.Insert || revision.Properties.RevisionType == RevisionType.Delete); }
		}

		public bool ContainsTQAs
		{
			get
			{
				return ContainsRevision(revision => revision.Properties.RevisionType == RevisionType.FeedbackAdded
				                                    || revision.Properties.RevisionType == RevisionType.FeedbackDeleted
				                                    || revision.Properties.RevisionType == RevisionType.FeedbackComment);
			}
		}

		public IRowInfo NextVisibleRow
		{
			get { return FindVisibleRow(1); }
		}

		public IRowInfo PreviousVisibleRow
		{
			get { return FindVisibleRow(-1); }
		}

		public bool RowAboveIsDifferentParagraph
		{
			get
			{
				IRowInfo above = PreviousVisibleRow;
				return above == null || above.ParagraphContainer != ParagraphContainer;
			}
		}

		public bool RowBelowIsDifferentParagraph
		{
			get
			{
				IRowInfo below = NextVisibleRow;
				return below == null || below.ParagraphContainer != ParagraphContainer;
			}
		}

		public bool IsSegment
		{
			get { return SegmentContainer != null; }
		}

		public ISegmentContainerNode SegmentContainer
		{
			get { return FindAncestor<ISegmentContainerNode>(); }
		}

		public IParagraphUnitContainerNode ParagraphContainer
		{
			get { return IsSegment ? FindAncestor<IParagraphUnitContainerNode>() : null; }
		}

		public bool ContainsDocumentStartEndNode
		{
			get
			{
				return (StartsAfter is IStartEndNode && StartsAfter.Parent is IDocumentContainerNode)
				       || (EndsBefore is IStartEndNode && EndsBefore.Parent is IDocumentContainerNode);
			}
		}

		/// <summary>
		/// True when the row is shown and lies, at least in part, inside the owner's client area.
		/// </summary>
		public bool IsVisible()
		{
			return !Hidden && _owner != null && _owner.Control.ClientRectangle.IntersectsWith(Bounds);
		}

		public void ScrollToCenter()
		{
			int clientHeight = _owner.Control.ClientSize.Height;
			_owner.ScrollToRow(RowNumber, -(clientHeight - Bounds.Height) / 2);
		}

		public void AutoScrollToRowPosition(IRowInfo rowAtPosition)
		{
			RowInfo other = rowAtPosition as RowInfo;
			int offset = other != null ? -other.Bounds.Top : 0;
			_owner.ScrollToRow(RowNumber, offset);
		}

		public Position GetFirstContentPosition()
		{
			IAbstractContentNode node = StartsAfter != null ? ContentNodeIterator.GetNextContentNode(StartsAfter) : null;
			return node != null && node != EndsBefore ? new Position(node) : new Position(EndsBefore);
		}

		public Position GetLastContentPosition()
		{
			return new Position(EndsBefore ?? StartsAfter);
		}

		private T FindAncestor<T>() where T : class
		{
			IAbstractNode node = StartsAfter;
			while (node != null)
			{
				T match = node as T;
				if (match != null)
				{
					return match;
				}
				node = node.Parent;
			}
			return null;
		}

		private bool ContainsRevision(System.Predicate<IRevisionMarker> match)
		{
			if (StartsAfter == null)
			{
				return false;
			}
			ContentNodeIterator iterator = new ContentNodeIterator(StartsAfter, EndsBefore);
			do
			{
				for (IAbstractContainerNode parent = iterator.CurrentNode.Parent; parent != null; parent = parent.Parent)
				{
					IRevisionMarkerContainerNode revision = parent as IRevisionMarkerContainerNode;
					if (revision != null && match(revision.RevisionMarker))
					{
						return true;
					}
				}
			}
			while (iterator.Next());
			return false;
		}

		private IRowInfo FindVisibleRow(int step)
		{
			if (_owner == null || _owner.Rows == null)
			{
				return null;
			}
			int index = _owner.Rows.IndexOf(this);
			if (index < 0)
			{
				return null;
			}
			for (int i = index + step; i >= 0 && i < _owner.Rows.Count; i += step)
			{
				if (!_owner.Rows[i].Hidden)
				{
					return _owner.Rows[i];
				}
			}
			return null;
		}
	}
}
