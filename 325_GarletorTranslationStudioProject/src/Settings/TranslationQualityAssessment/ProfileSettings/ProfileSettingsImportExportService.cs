/*
 * Moves assessment settings to and from XML profile files through the file dialogs it is given.
 * Export asks for a path, has the processor build a TQAProfile from the settings, and serializes
 * it. Import asks for a file, deserializes a TQAProfile, and only then has the processor write it
 * into the settings. Cancelling a dialog returns false and touches nothing, and a true result
 * means the file was written or the settings were updated.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Garletor.Desktop.Platform.Interfaces.FileSelection;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi.Settings;
using Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.Profiles;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.ProfileSettings
{
    /// <summary>
    /// Writes the assessment settings as a profile to the file the user picks, and reads a profile file into them. A
    /// file that can't be written or read is reported and changes nothing.
    /// </summary>
    internal class ProfileSettingsImportExportService : IProfileSettingsImportExportService
    {
        private readonly ITQAProcessor _processor;
        private readonly IMessageService _messageService;
        private readonly IOpenFileDialog _openFileDialog;
        private readonly ISaveFileDialog _saveFileDialog;

        public ProfileSettingsImportExportService(ITQAProcessor processor, IMessageService messageService,
            IOpenFileDialog openFileDialog, ISaveFileDialog saveFileDialog)
        {
            _processor = processor;
            _messageService = messageService;
            _openFileDialog = openFileDialog;
            _saveFileDialog = saveFileDialog;
        }

        public bool Export(TranslationQualityAssessmentSettings translationQualityAssessmentSettings)
        {
            _saveFileDialog.Filter = StringResources.TQAProfile_FileFilter;
            if (!_saveFileDialog.ShowDialog(null))
            {
                return false;
            }

            try
            {
                // File.Create replaces any existing file at the chosen path.
                using (var stream = File.Create(_saveFileDialog.FileName))
                {
                    new XmlSerializer(typeof(TQAProfile)).Serialize(stream, _processor.GetTQAProfile(translationQualityAssessmentSettings));
                }
                return true;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                // Only I/O and access errors are reported here and turned into false; other
                // exceptions reach the caller.
                _messageService.ShowError(string.Format(StringResources.TQAProfile_ExportFailed, e.Message));
                return false;
            }
        }

        public bool Import(TranslationQualityAssessmentSettings translationQualityAssessmentSettings)
        {
            _openFileDialog.Filter = StringResources.TQAProfile_FileFilter;
            if (!_openFileDialog.ShowDialog(null))
            {
                return false;
            }

            TQAProfile profile;
            try
            {
                using (var stream = File.OpenRead(_openFileDialog.FileName))
                {
                    // A file that is not a valid TQAProfile makes XmlSerializer throw
                    // InvalidOperationException, which the catch below handles.
                    profile = (TQAProfile)new XmlSerializer(typeof(TQAProfile)).Deserialize(stream);
                }
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is InvalidOperationException)
            {
                // GetBaseException reaches the innermost exception, which for XML errors carries
                // the parser's message rather than the serializer's wrapper message.
                _messageService.ShowError(string.Format(StringResources.TQAProfile_ImportFailed, e.GetBaseException().Message));
                return false;
            }

            // This line is reached only after a complete read, so a failed import leaves the
            // settings as they were.
            _processor.UpdateTQASettings(profile, translationQualityAssessmentSettings);
            return true;
        }
    }
}
