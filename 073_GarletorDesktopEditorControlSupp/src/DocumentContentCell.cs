/*
 * Holds the layout state of one editor row as a synchronizable cell: the row, its content height
 * and the height set by a synchronizer. Segment and Paragraph are not stored; each access walks up
 * the parents of the row's StartsAfter node. IsSegment is true only when such a walk finds a
 * segment container.
 */
using Garletor.DesktopEditor.EditorApi;

namespace Garletor.DesktopEditor.Control.Support
{
	public class DocumentContentCell : ISynchronizableCell
	{
		private IRowInfo _row;
		private int _contentHeight;
		private int _synchronizerRowHeight;

		public DocumentContentCell(IRowInfo row)
		{
			_row = row;
		}

		/// <summary>
		/// Returns null when the stored row is not a RowInfo.
		/// </summary>
		public RowInfo ImplementationRow { get => _row as RowInfo; set => _row = value; }

		public int SynchronizerRowHeight
		{
			get => _synchronizerRowHeight;

			set => _synchronizerRowHeight = value;
		}

		public ISegmentContainerNode Segment => GetSegment(_row);

		public IParagraphUnitContainerNode Paragraph => GetParagraph(_row);

		public bool IsSegment => Segment != null;

		public int ContentHeight { get => _contentHeight; set => _contentHeight = value; }

		/// <summary>
		/// The setter stores null for any value that is not a RowInfo, although the constructor
		/// keeps any IRowInfo.
		/// </summary>
		public IRowInfo Row { get => _row; set => _row = value as RowInfo; }

		private static ISegmentContainerNode GetSegment(IRowInfo row)
		{
			// The walk starts at StartsAfter itself; a null StartsAfter, or no segment above it,
			// yields null.
			IAbstractNode node = row.StartsAfter;
			while (node != null)
			{
				var segment = node as ISegmentContainerNode;
				if (segment != null)
				{
					return segment;
				}

				node = node.Parent;
			}

			return null;
		}

		private static IParagraphUnitContainerNode GetParagraph(IRowInfo row)
		{
			IAbstractNode node = row.StartsAfter;
			while (node != null)
			{
				var paragraphUnitContainerNode = node as IParagraphUnitContainerNode;
				if (paragraphUnitContainerNode != null)
				{
					return paragraphUnitContainerNode;
				}

				node = node.Parent;
			}

			return null;
		}
	}
}
