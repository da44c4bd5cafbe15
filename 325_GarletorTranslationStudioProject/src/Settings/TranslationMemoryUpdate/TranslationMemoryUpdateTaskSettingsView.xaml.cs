/*
 * WPF user control code-behind whose only work is loading its XAML-defined layout.
 */
using System.Windows.Controls;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationMemoryUpdate
{
    /// <summary>
    /// Interaction logic for TranslationMemoryUpdateTaskSettingsView.xaml
    /// </summary>
    public partial class TranslationMemoryUpdateTaskSettingsView : UserControl
    {
        public TranslationMemoryUpdateTaskSettingsView()
        {
            // Creates the XAML-declared elements; it must run before the control is shown.
            InitializeComponent();
        }
    }
}
