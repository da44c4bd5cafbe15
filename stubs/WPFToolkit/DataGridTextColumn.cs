// Stand-in for Microsoft.Windows.Controls.DataGridTextColumn (WPF Toolkit), which WPF took over as System.Windows.Controls.DataGridTextColumn.
namespace Microsoft.Windows.Controls
{
	public class DataGridTextColumn : System.Windows.Controls.DataGridTextColumn
	{
	}
}
