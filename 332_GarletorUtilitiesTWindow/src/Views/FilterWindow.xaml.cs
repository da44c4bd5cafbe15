using System.Windows;
using System.Windows.Input;
using Garletor.Utilities.TWindow.ViewModels;

namespace Garletor.Utilities.TWindow.Views
{
    /// <summary>
    /// Interaction logic for FilterWindow.xaml
    /// </summary>
    public partial class FilterWindow : Window
    {
        private FilterViewModel viewModel;
       
        public FilterWindow(FilterAction action, Garletor.LanguagePlatform.TranslationMemory.Filter filter)
        {
            InitializeComponent();

            Topmost = DataProvider.Instance.AlwaysOnTop;

            // The view model is the instance declared in the window resources, so
            // InitializeComponent must have run first.
            viewModel = Resources["viewModel"] as FilterViewModel;
            viewModel.Window = this;

            InitializeDragging();
            viewModel.Configure(action, filter);
            
        }

        #region Methods

        /// <summary>
        /// Method for intializing window dragging
        /// </summary>
        private void InitializeDragging()
        {
            dragBorder.MouseLeftButtonDown += (sender, e) => DragMove();
        }

        /// <summary>
        /// Method for selection changed tracking
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataGrid_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Runs on every selection change, including when the selection is cleared.
            viewModel.UpdateCondition();
        }

        /// <summary>
        /// Method for double click tracking
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBlock_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The argument is always 0, whichever cell was double-clicked.
            viewModel.EditFilterExpression.Execute(0);
        }

        #endregion
    }
}
