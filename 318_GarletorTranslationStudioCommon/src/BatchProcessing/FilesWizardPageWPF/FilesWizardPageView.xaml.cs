using System;
using System.Reflection;
using System.Windows.Controls;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.Common.BatchProcessing.FilesWizardPageWPF
{
    /// <summary>
    /// Interaction logic for FilesWizardPageView.xaml
    /// </summary>
    public partial class FilesWizardPageView : UserControl, IWizardControl
    {
        public FilesWizardPageView()
        {
            InitializeComponent();
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Records the file name of the newly selected cell on its item; only cells in the FileName
        /// column are used.
        /// </summary>
        private void MergeFiles_DataGrid_SelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            if (e.AddedCells.Count == 0)
            {
                return;
            }

            var dataGridCellInfo = e.AddedCells[0];
            var item = dataGridCellInfo.IsValid ? dataGridCellInfo.Item as IWizardFileItem : null;
            var sortMemberPath = dataGridCellInfo.Column?.SortMemberPath;

            if (item == null || String.IsNullOrEmpty(sortMemberPath) || sortMemberPath != "FileName")
            {
                return;
            }

            // Reads the property named by the column's sort path by reflection, so that path has
            // to match a property on the item.
            var value = item.GetType().GetProperty(sortMemberPath).GetValue(item, null);
            if (value == null)
            {
                return;
            }

            item.SelectedCellString = value.ToString();
        }

        /// <summary>
        /// The grid would otherwise swallow wheel events; they are raised again on the outer
        /// ScrollViewer so the whole list scrolls.
        /// </summary>
        private void DataGrid_Files_PreviewMouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e)
        {
            var eventArg = new System.Windows.Input.MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta)
            {
                RoutedEvent = MouseWheelEvent
            };
            scroll_viewer.RaiseEvent(eventArg);
        }
    }
}
