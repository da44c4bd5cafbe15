/*
 * View content control with parts that also exposes its tabbed WinForms Control.
 */
using System.Windows.Forms;

namespace Garletor.Desktop.Platform.InternalUI
{
	public interface ITabbedViewControl : IViewWithPartsContentControl
	{
		Control GetTabbedControl();
	}
}
