using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.Processing.Alignment.Core;
using Garletor.DesktopEditor.Control.Support;
using Garletor.DesktopEditor.EditorApi;
using Garletor.DesktopEditor.EditorApi.Implementation;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.TranslationStudio.AlignmentEditor.EditorControl
{
	/// <summary>
	/// The side-by-side editor of an alignment: the left document's segments on the left, the right document's on the
	/// right, each side with its own rows, both editable, and between them the alignment column that draws the
	/// alignments as lines from segment to segment.
	/// </summary>
	public class AlignmentSideBySideEditor : SideBySideEditor
	{
		private readonly AlignmentColumn.AlignmentColumn _alignmentColumn;
		private AlignmentModel _alignmentModel;

		public AlignmentSideBySideEditor(Dictionary<string, FontName> languageFonts)
			: base(new EditControlDisplaySettings(), new EditControlFontSizeSettings(), new EditControlFontSizeSettings(), languageFonts)
		{
			_alignmentColumn = new AlignmentColumn.AlignmentColumn(this) { Dock = DockStyle.Right };
			Source.Parent.Controls.Add(_alignmentColumn);
			SourceEditingEnabled = true;
			Source.VScroll += (sender, e) => _alignmentColumn.Invalidate();
			Target.VScroll += (sender, e) => _alignmentColumn.Invalidate();
			Source.RowStructureRebuilt += (sender, e) => _alignmentColumn.Invalidate();
			Target.RowStructureRebuilt += (sender, e) => _alignmentColumn.Invalidate();
			Source.Resize += (sender, e) => _alignmentColumn.Invalidate();
		}

		/// <summary>
		/// The alignments the column draws.
		/// </summary>
		public AlignmentModel AlignmentModel
		{
			get { return _alignmentModel; }
			set
			{
				_alignmentModel = value;
				_alignmentColumn.Invalidate();
			}
		}

		public AlignmentColumn.AlignmentColumn AlignmentColumn => _alignmentColumn;

		/// <summary>
		/// The rows of a side that stand for a segment, with its id.
		/// </summary>
		public IEnumerable<KeyValuePair<DocumentSegmentId, IRowInfo>> SegmentRows(bool leftSide)
		{
			FrameworkEditControl control = leftSide ? Source : Target;
			foreach (IRowInfo row in control.Rows)
			{
				DocumentSegmentId id = SegmentIdOf(row);
				if (id != null)
				{
					yield return new KeyValuePair<DocumentSegmentId, IRowInfo>(id, row);
				}
			}
		}

		/// <summary>
		/// The id of the segment a row stands for; null for a row that stands for none.
		/// </summary>
		public static DocumentSegmentId SegmentIdOf(IRowInfo row)
		{
			if (row == null || !row.IsSegment || row.SegmentContainer == null || row.ParagraphContainer == null)
			{
				return null;
			}
			return new DocumentSegmentId(row.ParagraphContainer.ParagraphUnit.Properties.ParagraphUnitId, row.SegmentContainer.Segment.Properties.Id);
		}

		/// <summary>
		/// Where the row of a segment is, in the alignment column's coordinates (a left row as the right side is
		/// scrolled): the column's width, the row's top and height; empty when the side has no such row.
		/// </summary>
		public Rectangle GetAlignmentColumnRectangle(DocumentSegmentId segmentId, bool leftSideSegment)
		{
			RowInfo row = SegmentRows(leftSideSegment).Where(r => r.Key.Equals(segmentId)).Select(r => r.Value).FirstOrDefault() as RowInfo;
			if (row == null || row.Hidden || row.Bounds.Height <= 0)
			{
				return Rectangle.Empty;
			}
			FrameworkEditControl control = leftSideSegment ? Source : Target;
			Point top = _alignmentColumn.PointToClient(control.PointToScreen(new Point(0, row.Bounds.Top)));
			// The renderers take a left row in the right side's scroll position and move it by the difference.
			int offset = leftSideSegment ? Source.VerticalScrollOffset - Target.VerticalScrollOffset : 0;
			return new Rectangle(0, top.Y + offset, _alignmentColumn.Width, row.Bounds.Height);
		}

		private FrameworkEditControl ActiveControl => (ActiveEditControl as FrameworkEditControl) ?? Target;

		public bool CanCopy => ActiveControl.Selection != null && !ActiveControl.Selection.IsEmpty;

		public bool CanCut => CanCopy && !ActiveControl.IsReadOnly;

		public bool CanPaste => !ActiveControl.IsReadOnly && Clipboard.ContainsText();

		public void Copy()
		{
			ActiveControl.Copy();
		}

		public void Cut()
		{
			ActiveControl.Cut();
		}

		public void Paste()
		{
			ActiveControl.Paste();
		}

		/// <summary>
		/// Draws the alignment column again, after the alignments or the rows changed.
		/// </summary>
		public void RefreshAlignments()
		{
			_alignmentColumn.Invalidate();
		}
	}
}
