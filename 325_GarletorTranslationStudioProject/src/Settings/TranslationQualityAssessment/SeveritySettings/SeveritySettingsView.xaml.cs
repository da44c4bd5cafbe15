/*
 * Backs a WPF user control; the constructor only loads the layout declared in paired XAML.
 */
using System.Windows.Controls;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.SeveritySettings
{
    public partial class SeveritySettingsView : UserControl
    {
        public SeveritySettingsView()
        {
            InitializeComponent();
        }
    }
}
