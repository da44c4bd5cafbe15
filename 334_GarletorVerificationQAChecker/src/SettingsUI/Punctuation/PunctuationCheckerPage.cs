/*
 * Supplies the punctuation page of the QA checker settings and drives its life cycle. A
 * PunctuationSettings object sits between the settings bundle and the view model: values are read
 * from the bundle into it and pushed into the view model, and on save they travel back the other
 * way. GetControl must run first, because it creates the objects that every other override uses.
 * It also subscribes the page to the shared save and refresh events, which Dispose releases.
 */
using System;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.Settings.SettingsPageStrategy;
using Garletor.Verification.Api;
using Garletor.Verification.QAChecker.Events;
using Garletor.Verification.QAChecker.Settings;

namespace Garletor.Verification.QAChecker.SettingsUI.Punctuation
{
  [GlobalVerifierSettingsPage(Name = "PunctCheckPage_Name", Id = "Punctuation Settings for QAChecker ID", Description = "PunctCheckPage_Description")]
  internal class PunctuationCheckerPage : AbstractSettingsPage, IHelpTopic, IProjectAware
  {
    private readonly IVerificationSettingsPageStrategy _verificationStrategy;
    private readonly IEventAggregator _eventAggregator;
    private PunctuationCheckerView _view;
    private PunctuationCheckerViewModel _viewModel;
    /// <summary>
    /// In-memory copy of the punctuation settings, filled from DataSource and written back to it.
    /// </summary>
    private PunctuationSettings _controlSettings;

    private IDisposable _saveSettingsEventListener;
    private IDisposable _refreshSettinsEventListener;
    
    public string HelpTopic => HelpID_Desktop.QA_Checker_Punctuation;

    public PunctuationCheckerPage(IVerificationSettingsPageStrategy verifStrategy, IEventAggregator eventAggregator)
    {
      _verificationStrategy = verifStrategy;
      _eventAggregator = eventAggregator;
    }

    public IProject Project { get; set; }

    public override void OnDeactivate()
    {
      // Leaving the page writes the controls' values into the settings object only, not yet into
      // the bundle.
      _viewModel.SaveValues();
    }

    public override void OnActivate()
    {
      _viewModel.SetControlValues();
    }

    public override object GetControl()
    {
      if (_view == null)
      {
        _controlSettings = new PunctuationSettings();
        _controlSettings.PopulateFromSettingsBundle((ISettingsBundle)DataSource, null);

        _viewModel = new PunctuationCheckerViewModel(_controlSettings, _verificationStrategy, Project);

        _view = new PunctuationCheckerView { DataContext = _viewModel };
        _viewModel.SetControlValues();

        _saveSettingsEventListener = _eventAggregator.GetEvent<SaveQACheckerSettings>().Subscribe(e => Save());
        _refreshSettinsEventListener = _eventAggregator.GetEvent<QACheckerSettingsRefresh>().Subscribe(e => Refresh());
      }
      return _view;
    }

    public override void ResetToDefaults()
    {
      // A page disabled for the project keeps its values when defaults are reset.
      if (_viewModel.IsEnabled)
      {
        _controlSettings.ResetToDefaults((ISettingsBundle)DataSource);
        _viewModel.SetControlValues();
      }
    }

    public override void Refresh()
    {
      base.Refresh();

      // Reloading the settings object from the bundle and then updating the controls is how an
      // imported profile reaches this page.
      _controlSettings.PopulateFromSettingsBundle((ISettingsBundle)DataSource, null);
      _viewModel.SetControlValues();
    }
    
    public override bool ValidateInput()
    {
      return !_viewModel.HasErrors;
    }

    public override void Save()
    {
      // The view model must copy its values into the settings object first, or the bundle would
      // receive stale values.
      _viewModel.SaveValues();
      _controlSettings.SaveToSettingsBundle((ISettingsBundle)DataSource, null);
    }

    public override void AfterSave()
    {
    }

    public override void Cancel()
    {
      _controlSettings.PopulateFromSettingsBundle((ISettingsBundle)DataSource, null);
    }

    public override void Dispose()
    {
      if (_view != null)
      {
        _saveSettingsEventListener.Dispose();
        _refreshSettinsEventListener.Dispose();
        _viewModel = null;
        _view = null;
      }
    }
  }
}
