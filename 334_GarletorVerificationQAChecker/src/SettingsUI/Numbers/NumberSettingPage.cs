/*
 * Supplies the numbers page of the QA checker settings. On first request it fills a
 * NumbersSettings object from the page's settings bundle, builds a view model over it and a view
 * bound to that view model, and then reuses them. It also subscribes the page to the shared save
 * and refresh events, so that profile export and import reach this page.
 */
using System;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi.Settings.SettingsPageStrategy;
using Garletor.Verification.Api;
using Garletor.Verification.QAChecker.Settings;
using Garletor.Verification.QAChecker.Events;

namespace Garletor.Verification.QAChecker.SettingsUI.Numbers
{
  [GlobalVerifierSettingsPage(Name = "NumbersPage_Name", Id = "Numbers Settings for QAChecker ID", Description = "NumbersPage_Description")]
  internal class NumberSettingPage : QAVerificationSettingsPage<NumbersSettings>
  {
    private readonly IEventAggregator _eventAggregator;

    public NumberSettingPage(IVerificationSettingsPageStrategy verifStrategy, IEventAggregator eventAggregator)
      : base(verifStrategy)
    {
      _eventAggregator = eventAggregator;
    }

    public override string HelpTopic => HelpID_Desktop.QA_Checker_Numbers;

    public override object GetControl()
    {
      // Only the first call builds anything; every later call returns the cached view.
      if (View == null)
      {
        ControlSettings = new NumbersSettings();
        ControlSettings.PopulateFromSettingsBundle((ISettingsBundle)DataSource, null);

        ViewModel = new NumberSettingsViewModel(ControlSettings, VerificationStrategy, Project);

        View = new NumberSettingsView { DataContext = ViewModel };
        ViewModel.ReadValues();

        SaveSettingsEventListener = _eventAggregator.GetEvent<SaveQACheckerSettings>().Subscribe(e => Save());
        RefreshSettinsEventListener = _eventAggregator.GetEvent<QACheckerSettingsRefresh>().Subscribe(e => Refresh());
      }
      return View;
    }
  }
}
