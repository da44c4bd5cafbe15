/*
 * Prompt shown in the ready state; it fills its parent, with its text and layout taken from
 * resources.
 */
using System.Windows.Forms;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PreviewForNetFramework.PowerPoint
{
	public partial class ReopenPptxPreviewControl : UserControl
	{
		public ReopenPptxPreviewControl()
		{
			InitializeComponent();
			Dock = DockStyle.Fill;
		}
	}
}
