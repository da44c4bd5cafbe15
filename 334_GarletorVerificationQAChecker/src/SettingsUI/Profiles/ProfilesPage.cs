/*
 * Supplies the profiles page, from which the QA checker settings are exported to or imported from
 * a file. On first request it wires a profile serializer, a file dialog and the import/export
 * service into a view model and view, and then caches the view. The page keeps no settings values
 * of its own; the other pages save and reload through the events that the import/export service
 * publishes.
 */
using System.Windows;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.Settings.SettingsPageStrategy;
using Garletor.Verification.Api;
using Garletor.Verification.QAChecker.Properties;
using Garletor.Verification.QAChecker.SettingsUI.GenericFileDialog;

namespace Garletor.Verification.QAChecker.SettingsUI.Profiles
{
  [GlobalVerifierSettingsPage(Name = "ProfilesPage_Name", Id = "Profiles Settings for QAChecker ID", Description = "ProfilesPage_Description")]
  internal class ProfilesPage : AbstractSettingsPage, IHelpTopic, IProjectAware
  {
    private ProfilesView _view;
    private readonly IVerificationSettingsPageStrategy _verificationStrategy;
    private readonly IMessageService _messageService;
    private readonly IEventAggregator _eventAggregator;
    public ProfilesPage(IVerificationSettingsPageStrategy verifStrategy, IMessageService messageService, IEventAggregator eventAggregator)
    {
      _verificationStrategy = verifStrategy;
      _messageService = messageService;
      _eventAggregator = eventAggregator;
    }

    public string HelpTopic => HelpID_Desktop.QA_Checker_QA_Checker_Profiles;

    public IProject Project { get; set; }

    public override object GetControl()
    {
      if (_view == null)
      {
        var settingsSerializer = new QACheckerProfileSerializer();
        // Binding the serializer to DataSource makes import and export act on this page's settings
        // bundle.
        settingsSerializer.SetContext((ISettingsBundle)DataSource);
        var fileDialog = new FileDialog();
        var importExportService = new ProfilesSettingsImportExport(settingsSerializer, fileDialog, _eventAggregator);

        _view = new ProfilesView
        {
          DataContext = new ProfilesViewModel(_messageService, importExportService, _verificationStrategy, Project)
        };
      }

      return _view;
    }

    /// <summary>
    /// Clearing the cached view makes the next GetControl build a fresh serializer, service and
    /// view model.
    /// </summary>
    public override void Dispose()
    {
      _view = null;
    }
  }
}
