/*
 * Code-behind for a wizard page about return-package files. It only loads its XAML, and its
 * Dispose method does nothing.
 */
using System;
using System.Windows.Controls;

using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.TranslationStudio.Packaging.ReturnPackageCreation
{
  /// <summary>
  /// Interaction logic for CreateReturnPackageFilesView.xaml
  /// </summary>
  public partial class CreateReturnPackageFilesView : UserControl, IWizardControl, IDisposable
  {
    public CreateReturnPackageFilesView()
    {
      InitializeComponent();
    }

    public void Dispose()
    {
    }
  }
}
