/*
 * Loads the XAML view and, on an add click, asks the grid's placeholder behavior to add a new-item
 * row.
 */
using System.Windows;
using System.Windows.Controls;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.DocumentTypes
{
    /// <summary>
    /// Interaction logic for DocumentTypesSettingsView.xaml
    /// </summary>
    public partial class DocumentTypesSettingsView : UserControl
    {
        public DocumentTypesSettingsView()
        {
            InitializeComponent();
        }

        private void Add_Click(object sender, RoutedEventArgs e)
        {
            // Only the first behavior attached to dataGrid is checked; any other type makes the
            // cast null, so the click does nothing.
            var behaviors = Microsoft.Xaml.Behaviors.Interaction.GetBehaviors(dataGrid);
            (behaviors[0] as Garletor.Platform.UI.Behaviors.DataGridPlaceholder.DataGridNewItemPlaceholderBehavior)?.AddPlaceholder();
        }
    }
}
