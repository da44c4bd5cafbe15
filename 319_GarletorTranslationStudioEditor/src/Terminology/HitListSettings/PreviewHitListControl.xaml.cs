/*
 * When the control loads, it takes the WinForms tree owned by the preview view model in
 * DataContext and refreshes it. It then hosts the tree in GridContainer through a
 * WindowsFormsHost, so the WPF page can show it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using Garletor.TranslationStudio.Terminology.HitList;

namespace Garletor.TranslationStudio.Editor.Terminology.HitListSettings
{
    /// <summary>
    /// Interaction logic for PreviewHitListControl.xaml
    /// </summary>
    public partial class PreviewHitListControl
    {
        private MultiFontTree _tree;
        public PreviewHitListControl()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The DataContext must be a PreviewHitListViewModel, or this cast fails.
            var viewModel = (PreviewHitListViewModel)DataContext;
            _tree = viewModel._tree;
            viewModel.UpdatePreview();
            
            var host = new WindowsFormsHost
            {
                Child = _tree,
            };
            GridContainer.Children.Add(host);
        }
    }
}
