using System.Windows.Controls;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.ProfileSettings
{
    /// <summary>
    /// Interaction logic for ProfileSettingsPageView.xaml
    /// </summary>
    public partial class ProfileSettingsPageView : UserControl
    {
        /// <summary>
        /// Builds the page from its XAML: the import and export buttons its view model's commands run.
        /// </summary>
        public ProfileSettingsPageView()
        {
            InitializeComponent();
        }
    }
}
