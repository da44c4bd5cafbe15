using System.Windows.Controls;

namespace Garletor.Verification.QAChecker.SettingsUI.Punctuation
{
  /// <summary>
  /// Interaction logic for PunctuationCheckerView.xaml
  /// </summary>
  public partial class PunctuationCheckerView : UserControl, IQAVerificationView
  {
    /// <summary>
    /// Backs the punctuation settings page; all state lives in the view model set as its
    /// DataContext.
    /// </summary>
    public PunctuationCheckerView()
    {
      InitializeComponent();
    }
  }
}
