/*
 * Code-behind for the numbers settings view; it only loads the markup, and data arrives through
 * DataContext.
 */
using System.Windows.Controls;

namespace Garletor.Verification.QAChecker.SettingsUI.Numbers
{
  /// <summary>
  /// Interaction logic for NumberSettingsView.xaml
  /// </summary>
  public partial class NumberSettingsView : UserControl, IQAVerificationView
  {
    public NumberSettingsView()
    {
      InitializeComponent();
    }
  }
}
