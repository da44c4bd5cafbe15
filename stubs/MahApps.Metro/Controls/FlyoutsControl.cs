// Stand-in for MahApps.Metro.Controls.FlyoutsControl (MahApps.Metro): the fly-outs of a MetroWindow.
using System.Windows.Controls;

namespace MahApps.Metro.Controls
{
	public class FlyoutsControl : ItemsControl
	{
		public FlyoutsControl()
		{
			ItemsPanel = new ItemsPanelTemplate(new System.Windows.FrameworkElementFactory(typeof(Grid)));
		}
	}
}
