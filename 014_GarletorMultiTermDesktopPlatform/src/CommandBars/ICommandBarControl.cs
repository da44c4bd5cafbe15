/*
 * Hosts a Windows Forms control on a command bar, sized through AutoSize, Width and Spring.
 */
using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
	public interface ICommandBarControl : ICommandBarItem, IRibbonCustomizationItem
	{
		string Name { get; set; }

		bool AutoSize { get; set; }

		int Width { get; set; }

		bool Spring { get; set; }

		Control Control { get; }
	}
}
