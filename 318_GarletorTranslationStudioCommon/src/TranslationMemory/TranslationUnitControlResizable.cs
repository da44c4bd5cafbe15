using System;
using Garletor.DesktopEditor.EditorApi;
using WinControls = System.Windows.Forms;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
	/// <summary>
	/// Translation unit editor whose source and target boxes share the available height equally.
	/// </summary>
	public class TranslationUnitControlResizable : TranslationUnitControlBase
	{
		public override void Initialize(bool isReadOnly)
		{
			base.Initialize(isReadOnly);

            // Sets the height of the input boxes to be half per each, instead of the default positional height
            _tableLayoutPanel.RowStyles[0].SizeType = WinControls.SizeType.Percent;
            _tableLayoutPanel.RowStyles[0].Height = 50;
            _tableLayoutPanel.RowStyles[1].SizeType = WinControls.SizeType.Percent;
            _tableLayoutPanel.RowStyles[1].Height = 50;

            // Draws a line between the source and target cells.
            _tableLayoutPanel.CellBorderStyle = WinControls.TableLayoutPanelCellBorderStyle.Single;
        }
	}
}
