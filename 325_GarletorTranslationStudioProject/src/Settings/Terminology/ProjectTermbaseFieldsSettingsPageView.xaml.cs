/*
 * Code-behind for a WPF user control whose whole layout and any bindings come from its XAML
 * markup.
 */
using System.Windows.Controls;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.Terminology
{
    /// <summary>
    /// Interaction logic for ProjectTermbaseFieldsSettingsPageView.xaml
    /// </summary>
    public partial class ProjectTermbaseFieldsSettingsPageView : UserControl
    {
        public ProjectTermbaseFieldsSettingsPageView()
        {
            // Builds the element tree from the XAML; it must run before any named child element is
            // used.
            InitializeComponent();
        }
    }
}
