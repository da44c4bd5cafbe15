/*
 * WPF code-behind that copies a clicked FileName cell's text into its row's
 * IWizardFileItem.SelectedCellString whenever the grid's selected cells change.
 */
namespace Garletor.TranslationStudio.Common.BatchProcessing.New
{
    public partial class FilesWizardPageView
    {
        public FilesWizardPageView()
        {
            InitializeComponent();
        }

        private void MergeFiles_DataGrid_SelectedCellsChanged(object sender,
            System.Windows.Controls.SelectedCellsChangedEventArgs e)
        {
            if (e.AddedCells.Count == 0)
            {
                return;
            }

            // Only the first newly added cell is used; an invalid cell gives a null item and ends
            // the handler.
            var cell = e.AddedCells[0];
            var wizardFileItem =
                (cell.IsValid ? cell.Item : null) as Garletor.TranslationStudio.Common.BatchProcessing
                .FilesWizardPageWPF.IWizardFileItem;
            // SortMemberPath doubles as the property name read by reflection below.
            var columnName = cell.Column?.SortMemberPath;

            if (wizardFileItem == null || string.IsNullOrEmpty(columnName) || columnName != "FileName")
            {
                return;
            }

            var value = wizardFileItem.GetType().GetProperty(columnName).GetValue(wizardFileItem, null);

            // A null property value leaves the previous SelectedCellString in place.
            if (value == null)
            {
                return;
            }

            wizardFileItem.SelectedCellString = value.ToString();
        }
    }
}
