/*
 * Carries out profile import and export. Each operation asks the file dialog for a path and stops
 * when no path comes back; otherwise it hands the path to the settings serializer. Around each
 * transfer it publishes an event so the open settings pages stay in step with the bundle: a
 * refresh after an import, and a save before an export.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Verification;
using Garletor.Verification.QAChecker.Events;
using Garletor.Verification.QAChecker.SettingsUI.GenericFileDialog;

namespace Garletor.Verification.QAChecker.SettingsUI.Profiles
{
  public class ProfilesSettingsImportExport : IProfilesSettingsImportExport
  {
    private readonly IVerificationSettingsSerializer _settingsPersistance;
    private readonly IFileDialog _importExportDialog;
    private readonly IEventAggregator _eventAggergator;

    public ProfilesSettingsImportExport(IVerificationSettingsSerializer settingsPersistance, IFileDialog openDialog, IEventAggregator eventAggergator)
    {
      _settingsPersistance = settingsPersistance;
      _importExportDialog = openDialog;
      _eventAggergator = eventAggergator;
    }

    public bool Import()
    {
      var chosenFile = _importExportDialog.OpenFile(StringResources.QAChecker_Profiles_ImportFileDialogTitle, StringResources.QAChecker_Profiles_FileDialogFilter);
      // A null or empty path returns false and leaves the settings untouched; callers use false to
      // skip the success message.
      if (string.IsNullOrEmpty(chosenFile))
      {
        return false;
      }
      else
      {
        _settingsPersistance.Import(chosenFile);
        // Subscribed pages reload their values from the bundle that now holds the imported
        // profile; if Import throws, no refresh is published.
        _eventAggergator.Publish(new QACheckerSettingsRefresh());
        return true;
      }
    }

    public bool Export()
    {
      var chosenFile = _importExportDialog.SaveFile(StringResources.QAChecker_Profiles_ExportFileDialogTitle, StringResources.QAChecker_Profiles_FileDialogFilter);
      if (string.IsNullOrEmpty(chosenFile))
      {
        return false;
      }
      else
      {
        // notify all the setting pages to save their values in the settings bundle
        _eventAggergator.Publish(new SaveQACheckerSettings());
        // The export comes after the publish so that the serializer reads the bundle only after
        // the pages have had the chance to write to it.
        _settingsPersistance.Export(chosenFile);
        return true;
      }
    }
  }
}
