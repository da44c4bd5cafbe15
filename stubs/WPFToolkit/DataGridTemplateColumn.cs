// Stand-in for Microsoft.Windows.Controls.DataGridTemplateColumn (WPF Toolkit), which WPF took over as System.Windows.Controls.DataGridTemplateColumn.
namespace Microsoft.Windows.Controls
{
	public class DataGridTemplateColumn : System.Windows.Controls.DataGridTemplateColumn
	{
	}
}
