/*
 * Hosts the filter expression editor. The constructor takes the view model declared in the
 * window's XAML resources, links it back to this window, makes the window draggable by its border,
 * and passes the action and the expression to the view model.
 */
using System.Windows;
using Garletor.Utilities.TWindow.ViewModels;

namespace Garletor.Utilities.TWindow.Views
{
    /// <summary>
    /// Interaction logic for FilterExpressionWindow.xaml
    /// </summary>
    public partial class FilterExpressionWindow : Window
    {
        private FilterExpressionViewModel viewModel;

        public FilterExpressionWindow(FilterAction action, Garletor.LanguagePlatform.TranslationMemory.FilterExpression expression)
        {
            InitializeComponent();

            viewModel = Resources["viewModel"] as FilterExpressionViewModel;
            viewModel.Window = this;
            InitializeDragging();

            viewModel.Configure(action, expression);

            // Follows the shared always-on-top setting.
            Topmost = DataProvider.Instance.AlwaysOnTop;
        }

        #region Methods

        /// <summary>
        /// Method for intializing window dragging
        /// </summary>
        private void InitializeDragging()
        {
            dragBorder.MouseLeftButtonDown += (sender, e) => DragMove();
        }

        #endregion
    }
}
