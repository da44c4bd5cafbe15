/*
 * Code-behind for a wizard page that lists files in a data grid. It has three jobs. It lets
 * mouse-wheel scrolling over the grid move the surrounding scroll viewer. It copies the text of a
 * selected FileName cell onto that file's item. It exposes a bindable task-column title that
 * defaults to a resource string.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.Common.BatchProcessing.FilesWizardPageWPF;

namespace Garletor.TranslationStudio.Packaging.ProjectPackageCreation
{
    public partial class CreatePackageFilesView : UserControl, IWizardControl, IDisposable
    {
        public CreatePackageFilesView()
        {
            this.InitializeComponent();
        }

        // Using a DependencyProperty as the backing store for TaskColumnName.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty TaskColumnNameProperty =
            DependencyProperty.Register("TaskColumnName", typeof(string), typeof(CreatePackageFilesView), new PropertyMetadata(StringResources.CreatePackageFilesView_SentTask));

        public string TaskColumnName
        {
            get { return (string)GetValue(TaskColumnNameProperty); }
            set { SetValue(TaskColumnNameProperty, value); }
        }


        /// <summary>
        /// The grid would otherwise use the wheel itself, so a copy of the event is raised as
        /// MouseWheelEvent on scroll_viewer to scroll the page.
        /// </summary>
        private void DataGrid_Files_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            MouseWheelEventArgs mouseEventArgs = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta);
            mouseEventArgs.RoutedEvent = MouseWheelEvent;
            scroll_viewer.RaiseEvent(mouseEventArgs);
        }

        private void MergeFiles_DataGrid_SelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            // Only the first newly selected cell is used, and it must be a valid IWizardFileItem
            // in the column sorted by "FileName".
            if (e.AddedCells.Count == 0) return;
            var selectedCell = e.AddedCells[0];
            var fileItem = selectedCell.IsValid ? selectedCell.Item as IWizardFileItem : null;
            var columnProperty = selectedCell.Column?.SortMemberPath;
            if (fileItem == null || string.IsNullOrEmpty(columnProperty) || columnProperty != "FileName") return;

            // The value is read by reflection, so the file item's type must have a public FileName
            // property.
            var cellValue =
              fileItem.GetType().GetProperty(columnProperty).GetValue(fileItem);
            if (cellValue == null) return;

            fileItem.SelectedCellString = cellValue.ToString();
        }

        public void Dispose()
        {
        }
    }
}
