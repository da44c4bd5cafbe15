using System.Windows.Controls;

namespace Garletor.Verification.QAChecker.SettingsUI.Profiles
{
  /// <summary>
  /// Interaction logic for ProfilesView.xaml
  /// </summary>
  public partial class ProfilesView : UserControl, IQAVerificationView
  {
    /// <summary>
    /// Holds the export and import buttons; its behaviour lives in ProfilesViewModel.
    /// </summary>
    public ProfilesView()
    {
      InitializeComponent();
    }
  }
}
