// Stand-in for Microsoft.Windows.Controls.DataGrid (WPF Toolkit), which WPF took over as System.Windows.Controls.DataGrid.
namespace Microsoft.Windows.Controls
{
	public class DataGrid : System.Windows.Controls.DataGrid
	{
	}
}
