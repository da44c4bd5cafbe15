// Stand-in for Infragistics' Infragistics.Win.UltraWinGrid column chooser: a dialog with a control listing a
// grid band's columns, from which the user hides and shows them.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	public enum ColumnChooserStyle { Default, SimpleDragDrop }

	public class UltraGridColumnChooser : UltraControlBase
	{
		public UltraGridBase SourceGrid { get; set; }

		public UltraGridBand CurrentBand { get; set; }

		public ColumnChooserStyle Style { get; set; }

		public AppearanceBase Appearance { get; set; } = new Appearance();

		public MultipleBandSupport MultipleBandSupport { get; set; }
	}

	public class ColumnChooserDialog : Form
	{
		public ColumnChooserDialog()
		{
			ColumnChooserControl = new UltraGridColumnChooser { Dock = DockStyle.Fill };
			Controls.Add(ColumnChooserControl);
		}

		public UltraGridColumnChooser ColumnChooserControl { get; }
	}
}
