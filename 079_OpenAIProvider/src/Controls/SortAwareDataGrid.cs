using System.Windows.Controls;

namespace OpenAI.Provider.Controls
{
    /// <summary>
    /// A data grid that keeps its selected row in view when the user sorts it by a column.
    /// </summary>
    public class SortAwareDataGrid : DataGrid
    {
        protected override void OnSorting(DataGridSortingEventArgs eventArgs)
        {
            base.OnSorting(eventArgs);
            if (SelectedItem != null)
            {
                ScrollIntoView(SelectedItem);
            }
        }
    }
}
