using System.Drawing;
using System.Windows.Forms;

namespace Garletor.DesktopEditor.EditorApi.Implementation
{
	/// <summary>
	/// Grid column that shows each row's number as its cell text; subclasses show other text by
	/// overriding <see cref="GetText"/>. Clicking a cell selects its row.
	/// </summary>
	public class RowNumberColumn : AbstractRowSelectionColumn
	{
		/// <summary>
		/// Space added to the widest text, a few pixels on either side.
		/// </summary>
		protected const int HorizontalPadding = 8;

		public RowNumberColumn()
		{
			TextFormat = TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter;
		}

		/// <summary>
		/// Wide enough for a four-digit row number.
		/// </summary>
		public override int GetOptimalWidth(Graphics g)
		{
			if (IsMinimized)
			{
				return MinimizedWidth;
			}
			return CalculateTextSize(g, "9999", GetFont()).Width + HorizontalPadding;
		}

		public override int CalculateCellContentHeight(Graphics g, IRowInfo row)
		{
			if (IsMinimized)
			{
				return 0;
			}
			return CalculateTextSize(g, GetText(row), GetFont(), Width).Height;
		}

		public override void DrawCell(Graphics g, IRowInfo row, Rectangle cellBounds, Pen leftBorderPen, Pen rightBorderPen, Pen topBorderPen, Pen bottomBorderPen)
		{
			DrawDefaultBackground(g, cellBounds, row);
			string text = IsMinimized ? null : GetText(row);
			if (!string.IsNullOrEmpty(text))
			{
				TextRenderer.DrawText(g, text, GetFont(), cellBounds, SystemColors.ControlText,
				                      TextFormatFlags.NoPrefix | TextFormatFlags.WordBreak | TextFormat);
			}
			DrawBorders(g, cellBounds, leftBorderPen, rightBorderPen, topBorderPen, bottomBorderPen);
		}

		/// <summary>
		/// The text shown in the row's cell: the row number the user sees.
		/// </summary>
		protected virtual string GetText(IRowInfo row)
		{
			if (row == null)
			{
				return null;
			}
			return row.RowNumber.ToString();
		}
	}
}
