/*
 * Backs the profiles view. It exposes export and import commands that delegate to the
 * import/export service and report the outcome through the message service. It also records
 * whether the page is enabled for the current project.
 */
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI.Command;
using System.Windows.Input;
using Garletor.Platform.Interfaces.UI;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings.SettingsPageStrategy;
using Garletor.Verification.Api;
using Garletor.Verification.QAChecker.Properties;

namespace Garletor.Verification.QAChecker.SettingsUI.Profiles
{
  public class ProfilesViewModel : ViewModelBase
  {
    private readonly IMessageService _messageService;
    private readonly IProfilesSettingsImportExport _importExportService;

    public ProfilesViewModel(IMessageService messageService, IProfilesSettingsImportExport importExportService, IVerificationSettingsPageStrategy verificationStrategy, IProject project)
    {
      _messageService = messageService;
      _importExportService = importExportService;

      // Both commands can always execute, so they do not follow IsEnabled.
      ExportSettingsCommand = new RelayCommand(ExportSettings, () => true);
      ImportSettingsCommand = new RelayCommand(ImportSettings, () => true);

      IsEnabled = verificationStrategy.IsPageEnabledFor(project);
      // When the page is disabled, the header is the resource message with the strategy's URL for
      // the project put into its format placeholder; when enabled, the header is empty.
      DisabledHeaderMessage = IsEnabled ? string.Empty : string.Format(StringResources.ImportProfilesSettingsDisabledForLcProjectsMessge, verificationStrategy.GetUrl(project));
    }

    public ICommand ExportSettingsCommand { get; }
    public ICommand ImportSettingsCommand { get; }

    public string DisabledHeaderMessage { get; }

    public bool IsEnabled
    {
      get { return Get<bool>(); }
      set { Set(value); }
    }

    private void ExportSettings()
    {
      // A false result, such as from an empty file choice, shows no message.
      if (_importExportService.Export())
      {
        _messageService.ShowInformation(Resources.Export_Success_Message);
      }
    }

    private void ImportSettings()
    {
      // Import goes ahead only on a Yes answer; any other answer does nothing.
      var result = _messageService.AskYesNoQuestion(Resources.Warning_Import_Profile);

      if (result == Buttons.Yes)
      {
        try
        {
          if (_importExportService.Import())
          {
            _messageService.ShowInformation(Resources.Import_Success_Message);
          }
        }
        catch (WrongSettingsFileException)
        {
          // A file the serializer rejects as the wrong kind ends in an error message; any other
          // exception propagates to the caller.
          _messageService.ShowError(Resources.Import_WrongFile);
        }
      }
    }
  }
}
