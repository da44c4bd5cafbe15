using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Common.TranslationMemory;

namespace Garletor.TranslationStudio.TranslationMemoryManager
{
	/// <summary>
	/// The maintenance grid's field values column: each row's unit's field values, "name: value" a line, at most the
	/// number the maintenance settings say (all of them in the cell's tooltip).
	/// </summary>
	internal class TranslationUnitFieldValuesColumn : AbstractTranslationUnitsColumn<TranslationUnitItem>
	{
		private readonly int _numberOfValues;

		public TranslationUnitFieldValuesColumn(AbstractTranslationMemoryControl<TranslationUnitItem> tmControl, int numberOfValues) : base(tmControl)
		{
			_numberOfValues = numberOfValues;
		}

		/// <summary>
		/// The first field values of the row's unit, as many as the settings say.
		/// </summary>
		public string GetCellText(IRowInfo row)
		{
			return string.Join("\n", Values(row).Take(_numberOfValues));
		}

		protected override string GetCurrentTooltipText(IRowInfo row, Rectangle cellBounds)
		{
			return string.Join("\n", Values(row));
		}

		private IEnumerable<string> Values(IRowInfo row)
		{
			return GetTranslationUnitImpl(row)?.FieldValues.Select(value => value.Name + ": " + value.GetValueString()) ?? Enumerable.Empty<string>();
		}

		public override int GetOptimalWidth(Graphics g)
		{
			return CalculateTextSize(g, "MMMMMMMMMMMMMMM", GetFont()).Width;
		}

		public override int CalculateCellContentHeight(Graphics g, IRowInfo row)
		{
			string text = GetCellText(row);
			return text.Length == 0 ? 0 : CalculateTextSize(g, text, GetFont()).Height;
		}

		public override void DrawCell(Graphics g, IRowInfo row, Rectangle cellBounds, Pen leftBorderPen, Pen rightBorderPen, Pen topBorderPen, Pen bottomBorderPen)
		{
			DrawDefaultBackground(g, cellBounds, row);
			DrawBorders(g, cellBounds, leftBorderPen, rightBorderPen, topBorderPen, bottomBorderPen);
			TextRenderer.DrawText(g, GetCellText(row), GetFont(), cellBounds, EditControl.Control.ForeColor,
				TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis);
		}
	}
}
