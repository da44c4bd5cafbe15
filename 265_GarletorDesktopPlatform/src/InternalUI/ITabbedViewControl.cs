using System.Windows.Forms;

namespace Garletor.Desktop.Platform.InternalUI
{
	/// <summary>
	/// View content shown as tabs.
	/// </summary>
	internal interface ITabbedViewControl : IViewWithPartsContentControl
	{
		Control GetTabbedControl();
	}
}
