/*
 * Code-behind for the retrofit view, which takes part in the wizard as a wizard control and is
 * disposable, but only builds its XAML layout.
 */
using System;
using System.Windows.Controls;
using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.TranslationStudio.Common.BatchProcessing.Retrofit;

/// <summary>
/// Interaction logic for RetrofitView.xaml.
/// </summary>
public partial class RetrofitView : UserControl, IWizardControl, IDisposable
{
    public RetrofitView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Returns at once, as the view holds nothing to release.
    /// </summary>
    public void Dispose()
    {
        return;
    }
}
