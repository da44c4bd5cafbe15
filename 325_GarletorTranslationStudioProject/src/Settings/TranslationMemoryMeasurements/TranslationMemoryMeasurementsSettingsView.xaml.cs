/*
 * Code-behind for a WPF settings user control whose constructor only loads the layout declared in
 * its XAML.
 */
using System.Windows.Controls;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationMemoryMeasurements
{
    /// <summary>
    /// Interaction logic for TranslationMemoryMeasurementsSettingsView.xaml
    /// </summary>
    public partial class TranslationMemoryMeasurementsSettingsView : UserControl
    {
        public TranslationMemoryMeasurementsSettingsView()
        {
            // InitializeComponent is generated from the markup and creates the child elements;
            // anything added to this constructor that touches them belongs after this call.
            InitializeComponent();
        }
    }
}
