// Stand-in for Microsoft.Windows.Controls.DataGridCheckBoxColumn (WPF Toolkit), which WPF took over as System.Windows.Controls.DataGridCheckBoxColumn.
namespace Microsoft.Windows.Controls
{
	public class DataGridCheckBoxColumn : System.Windows.Controls.DataGridCheckBoxColumn
	{
	}
}
