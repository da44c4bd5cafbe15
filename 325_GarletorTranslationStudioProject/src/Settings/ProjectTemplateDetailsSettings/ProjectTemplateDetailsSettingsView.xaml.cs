/*
 * Code-behind for a WPF user control whose content is defined entirely in its XAML markup.
 */
using System.Windows.Controls;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.ProjectTemplateDetailsSettings
{
    public partial class ProjectTemplateDetailsSettingsView : UserControl
    {
        public ProjectTemplateDetailsSettingsView()
        {
            // Loads the markup into this control.
            InitializeComponent();
        }
    }
}
