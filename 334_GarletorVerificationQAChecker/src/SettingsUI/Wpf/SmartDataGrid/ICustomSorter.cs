using System.Collections;
using System.ComponentModel;

namespace Garletor.Verification.QAChecker.SettingsUI.Wpf.SmartDataGrid
{
    /// <summary>
    /// Interface for custom in SmartDataGrid sorting.
    /// </summary>
    public interface ICustomSorter : IComparer
    {
        /// <summary>
        /// List sorting direction.
        /// </summary>
        ListSortDirection SortDirection { set; get; }
    }
}
