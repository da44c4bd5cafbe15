/*
 * Code-behind for a WPF view whose file grid collapses the row details of every project file that
 * is not a merged file.
 */
namespace Garletor.TranslationStudio.Packaging.PackageImport.OpenPackageFilesList
{
    public partial class OpenPackageFilesListView 
    {
        #region Construction / Initialisation

        public OpenPackageFilesListView()
        {
            InitializeComponent();
        }

        #endregion

        #region Event handlers

        private void DataGrid_Files_OnLoadingRowDetails(object sender, System.Windows.Controls.DataGridRowDetailsEventArgs e)
        {
            // Rows whose item is not a ProjectFile keep their details visibility unchanged.
            if (e.Row.Item is Common.AddFilesControl.ProjectFile projectFile && !projectFile.IsMergedFile)
            {
                e.Row.DetailsVisibility = System.Windows.Visibility.Collapsed;
            }
        }

        #endregion
    }
}
