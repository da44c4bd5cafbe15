/*
 * WPF user control code-behind that only loads the layout declared in its XAML; it holds no logic
 * of its own.
 */
using System.Windows.Controls;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationMemorySearchSettings
{
    /// <summary>
    /// Interaction logic for TranslationMemorySearchSettingsView.xaml
    /// </summary>
    public partial class TranslationMemorySearchSettingsView : UserControl
    {
        public TranslationMemorySearchSettingsView()
        {
            // Builds the elements declared in the XAML; without this call the control shows
            // nothing.
            InitializeComponent();
        }
    }
}
