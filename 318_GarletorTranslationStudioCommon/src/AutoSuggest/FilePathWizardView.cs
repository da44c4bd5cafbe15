/*
 * WPF user control used as wizard page content; its Dispose is empty because the control holds
 * nothing to release.
 */
using Garletor.Desktop.Platform.Wizard.Interfaces;
using System.Windows.Controls;

namespace Garletor.TranslationStudio.Common.AutoSuggest
{
  public partial class FilePathWizardView : UserControl, IWizardControl
  {
    public FilePathWizardView()
    {
      InitializeComponent();
    }

    public void Dispose()
    {
    }
  }
}
