/*
 * Shows the state of a starter license on a license-manager page: the subscription days left with
 * a progress bar, the translation units allowed per TM, a warning when the license is not valid on
 * this machine, and the show-at-startup preference. RefreshDisplay rebuilds every one of these
 * from CurrentLicense, so it must run again after the license changes. InitializeMainForm has to
 * be given the owning license manager view before the online deactivate button is used, because
 * that handler calls into the view. The click handlers go to other license pages, open web
 * addresses through the shell, or close the window.
 */
namespace Garletor.TranslationStudio.Common.Licensing.View
{ 
  public partial class StarterLicenseStatusControl : Garletor.Common.Licensing.Provider.Core.UI.WPFControls.LicensePageControlWPF, Garletor.Common.Licensing.Provider.Core.UI.ICustomPageUIControl, Garletor.Common.Licensing.Provider.Core.UI.IUIControl, System.Windows.Markup.IComponentConnector
  {
    /// <summary>
    /// Upper limit of the progress bar, in days; longer subscriptions show a full bar.
    /// </summary>
    private const System.Int32 SubscriptionProgressBarMaxDays = 365;
    private static readonly System.String CompareEditionsUrl = "https://www.product-vendor.example/software/editions/";
    private readonly Garletor.Desktop.Platform.StartupSettings _settings;
    private readonly Garletor.Common.Licensing.Provider.Core.UI.LicensingFormConfiguration _perpetualConfiguration;
    public StarterLicenseStatusControl(Garletor.Common.Licensing.Provider.Core.UI.LicensingFormConfiguration perpetualConfiguration)
    {
      // Must run first, because the named XAML elements used below are set only inside
      // InitializeComponent.
      InitializeComponent();
      MainTitle = StringResources.LicensingService_Status;
      SubTitle = StringResources.LicensingService_Description;
      // Holds the user's startup settings group, which the show-at-startup checkbox reads and
      // writes.
      _settings = Garletor.Desktop.Platform.Services.GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<Garletor.Desktop.Platform.StartupSettings>("StartupSettings");
      WarningImage.Source = Garletor.Common.Licensing.Provider.Core.UI.WPFControls.IconExtensions.ToImageSource(Garletor.Platform.UI.IconUtil.BitmapToIcon(ImageResources.warning_32x32));
      ActiveButtonImage.Source = Garletor.Common.Licensing.Provider.Core.UI.WPFControls.IconExtensions.ToImageSource(Garletor.Platform.UI.IconUtil.BitmapToIcon(ImageResources.key_activate_32x32));
      _perpetualConfiguration = perpetualConfiguration;
    }
    /// <summary>
    /// Stores the view so that DeactivateButton_Click can call it later, and takes over the view's
    /// close command.
    /// </summary>
    public void InitializeMainForm(Garletor.Common.Licensing.Provider.Core.UI.LicenseManagerView licenseManagerView)
    {
      LicenseManagerView = licenseManagerView;
      CloseCommand = licenseManagerView.CloseCommand;
    }
    public override void RefreshDisplay()
    {
      base.RefreshDisplay();
      RefreshButtonsAndLinks();
      RefreshDaysRemaining();
      RefreshTuCount();
      RefreshShowAtStartup();
      RefreshWarningMessage();
    }
    /// <summary>
    /// An unauthorised license gets the Close label and no deactivate link, since there is nothing
    /// to deactivate. An authorised license shows the link and reads Continue only when it is also
    /// valid for this machine.
    /// </summary>
    private void RefreshButtonsAndLinks()
    {
      if (Garletor.Desktop.Platform.ProductLicenseExtensions.IsNotAuthorised(CurrentLicense))
      {
        ShowCloseText();
        CombinedDeactivateLinkLabel.Visibility = System.Windows.Visibility.Collapsed;
        return;
      }
      if (!CallIsLicenseValidForMachine())
      {
        ShowCloseText();
      }
      else
      {
        ShowContinueText();
      }
      CombinedDeactivateLinkLabel.Visibility = System.Windows.Visibility.Visible;
    }
    /// <summary>
    /// Treats a missing validator delegate as invalid, and drops the validator's message. The
    /// &amp;&amp; stops the call when the delegate is null.
    /// </summary>
    private System.Boolean CallIsLicenseValidForMachine()
    {
      System.String message;
      return _perpetualConfiguration.IsLicenseValidForMachine != null
        && _perpetualConfiguration.IsLicenseValidForMachine(CurrentLicense, out message);
    }
    private void ShowContinueText()
    {
      ContinueButton.Content = StringResources.StaterLicenseContinueButtonText;
    }
    private void ShowCloseText()
    {
      ContinueButton.Content = StringResources.StaterLicenseCloseButtonText;
    }
    /// <summary>
    /// The warning panel is visible only when the license is authorised and yet fails the machine
    /// check; unauthorised licenses are shown by the expired text instead.
    /// </summary>
    private void RefreshWarningMessage()
    {
      if (!Garletor.Desktop.Platform.ProductLicenseExtensions.IsAuthorised(CurrentLicense) || CallIsLicenseValidForMachine())
      {
        InvalidOnMachinePanelTableLayoutPanel.Visibility = System.Windows.Visibility.Collapsed;
        return;
      }
      InvalidOnMachinePanelTableLayoutPanel.Visibility = System.Windows.Visibility.Visible;
    }
    /// <summary>
    /// Hidden for unauthorised licenses. Otherwise the text shows either the unlimited wording,
    /// when that feature is active, or the licensed maximum formatted into the text.
    /// </summary>
    private void RefreshTuCount()
    {
      if (!Garletor.Desktop.Platform.ProductLicenseExtensions.IsAuthorised(CurrentLicense))
      {
        TusLicensedPerTMTextBlock.Visibility = System.Windows.Visibility.Collapsed;
        return;
      }
      TusLicensedPerTMTextBlock.Visibility = System.Windows.Visibility.Visible;
      if (Garletor.Desktop.Platform.ProductLicenseExtensions.IsFeatureActive(CurrentLicense, "AllowUnlimitedTranslationUnits"))
      {
        TusLicensedPerTMTextBlock.Text = StringResources.StarterLicenseStatusControl_UnlimitedTusLicensedPerTm;
        return;
      }
      TusLicensedPerTMTextBlock.Text = System.String.Format(StringResources.StarterLicenseStatusControl_TusLicensedPerTm,
        Garletor.Desktop.Platform.ProductLicenseExtensions.GetMaxTranslationUnits(CurrentLicense).Value);
    }
    /// <summary>
    /// An unauthorised license shows the expired text in red with an empty bar. Otherwise the text
    /// is green and uses the singular wording for exactly one day.
    /// </summary>
    private void RefreshDaysRemaining()
    {
      if (!Garletor.Desktop.Platform.ProductLicenseExtensions.IsAuthorised(CurrentLicense))
      {
        DaysRemainingTextBlock.Text = StringResources.StarterLicenseStatusControl_SubscriptionExpired;
        DaysRemainingTextBlock.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(235, 44, 81));
        SetDaysRemainingBar(0);
        return;
      }
      DaysRemainingTextBlock.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Green);
      System.Int32 daysRemaining = Garletor.Desktop.Platform.ProductLicenseExtensions.GetDaysRemainingOnLicense(CurrentLicense).Value;
      DaysRemainingTextBlock.Text = daysRemaining == 1
        ? StringResources.StarterLicenseStatusControl_OneDayRemainingOfSubscription
        : System.String.Format(StringResources.StarterLicenseStatusControl_DaysRemainingOfSubscription, daysRemaining);
      // Caps the bar value. For example, 400 days remaining sets the bar to 365 of 365, and 30
      // days sets it to 30 of 365.
      SetDaysRemainingBar(System.Math.Min(daysRemaining, SubscriptionProgressBarMaxDays));
    }
    private void SetDaysRemainingBar(System.Int32 daysLeftOutOfMaxProgressBar)
    {
      DaysRemainingBar.Maximum = SubscriptionProgressBarMaxDays;
      DaysRemainingBar.Value = daysLeftOutOfMaxProgressBar;
    }
    /// <summary>
    /// An unauthorised license goes straight to the activation page. An authorised one first asks
    /// for confirmation, and only OK goes on. The || stops the dialog from appearing at all when
    /// the license is not authorised.
    /// </summary>
    private void ActiveButton_Click(System.Object sender, System.Windows.RoutedEventArgs e)
    {
      if (!Garletor.Desktop.Platform.ProductLicenseExtensions.IsAuthorised(CurrentLicense)
        || Garletor.Desktop.Platform.Services.GlobalServices.MessageService.ShowOkCancelWarning(StringResources.StarterLicenseStatusControl_ActivateWarning) == Garletor.Platform.Interfaces.UI.Buttons.OK)
      {
        ActivatePage(Garletor.Common.Licensing.Provider.Core.UI.LicensePageType.Activation);
      }
    }
    private void PurchaseLicense_Click(System.Object sender, System.Windows.RoutedEventArgs e)
    {
      DisplayBrowser(_perpetualConfiguration.PurchaseLinkUrl);
    }
    private void CompareEditions_Click(System.Object sender, System.Windows.RoutedEventArgs e)
    {
      DisplayBrowser(CompareEditionsUrl);
    }
    /// <summary>
    /// Does nothing when no account address is configured.
    /// </summary>
    private void GoToGARLETORAccount_Click(System.Object sender, System.Windows.RoutedEventArgs e)
    {
      if (!System.String.IsNullOrEmpty(_perpetualConfiguration.MyAccountLinkUrl))
      {
        DisplayBrowser(_perpetualConfiguration.MyAccountLinkUrl);
      }
    }
    private void ShowAtStartupCheckBox_CheckedChange(System.Object sender, System.Windows.RoutedEventArgs e)
    {
      // IsChecked is a nullable bool; the value read here is written straight into the persisted
      // startup setting.
      _settings.ShowProductActivationForStarter = ShowAtStartupCheckBox.IsChecked.Value;
    }
    private void RefreshShowAtStartup()
    {
      // While a starter license is in its expiry period, the page is forced to show at startup,
      // and the user cannot turn that off.
      if (Garletor.Desktop.Platform.ProductLicenseExtensions.IsStarterLicenseInExpiryPeriod(CurrentLicense))
      {
        ShowAtStartupCheckBox.IsEnabled = false;
        ShowAtStartupCheckBox.IsChecked = true;
        return;
      }
      ShowAtStartupCheckBox.IsChecked = _settings.ShowProductActivationForStarter;
    }
    internal void DisplayBrowser(System.String webAddress)
    {
      // UseShellExecute lets the operating system open the address with its default handler
      // instead of starting it as an executable.
      System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo(webAddress) { UseShellExecute = true };
      System.Diagnostics.Process.Start(startInfo);
    }
    /// <summary>
    /// async void, so any exception thrown by the deactivation is not returned to a caller; the
    /// true argument is passed through to the view.
    /// </summary>
    private async void DeactivateButton_Click(System.Object sender, System.Windows.RoutedEventArgs e)
    {
      await LicenseManagerView.PerformOnlineDeactivation(true);
    }
    private void DeactivateOfflineLink_Click(System.Object sender, System.Windows.RoutedEventArgs e)
    {
      ActivatePage(Garletor.Common.Licensing.Provider.Core.UI.LicensePageType.OfflineDeactivation);
    }
    private void HelpButton_Click(System.Object sender, System.Windows.RoutedEventArgs e)
    {
      Garletor.Desktop.Platform.Services.GlobalServices.HelpService.ShowContextHelp("Product_Licensing");
    }
    private void ContinueButton_Click(System.Object sender, System.Windows.RoutedEventArgs e)
    {
      Close();
    }
  }
}
