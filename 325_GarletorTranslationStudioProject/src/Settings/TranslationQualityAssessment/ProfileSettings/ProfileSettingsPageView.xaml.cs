using System.Windows.Controls;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.ProfileSettings
{
    /// <summary>
    /// Interaction logic for ProfileSettingsPageView.xaml
    /// </summary>
    public partial class ProfileSettingsPageView : UserControl
    {
        /// <summary>
        /// Builds the page from its XAML, which holds only an empty grid, so the view has no
        /// content or logic of its own yet.
        /// </summary>
        public ProfileSettingsPageView()
        {
            InitializeComponent();
        }
    }
}
