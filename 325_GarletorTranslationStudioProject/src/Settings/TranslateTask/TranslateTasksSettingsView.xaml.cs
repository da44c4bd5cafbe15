/*
 * Code-behind for a WPF user control that only builds its XAML-defined content when constructed.
 */
using System.Windows;
using System.Windows.Controls;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslateTask
{
    /// <summary>
    /// Interaction logic for TranslateTasksSettingsView.xaml
    /// </summary>
    public partial class TranslateTasksSettingsView : UserControl
    {
        public TranslateTasksSettingsView()
        {
            // Loads the markup; skipping it leaves the control empty.
            InitializeComponent();
        }
    }
}
