/*
 * Edits the verification task option for including ignored messages. The value is copied from the
 * settings at construction, held in the view model while it is edited, and written back only by
 * Save, inside a BeginEdit/EndEdit pair.
 */
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.MVVM;
using Garletor.ProjectApi.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.VerificationTask
{
    public class VerificationTaskSettingsViewModel: ValidationViewModelBase
    {
        private readonly VerificationSettings _verificationSettings;

        public VerificationTaskSettingsViewModel(VerificationSettings verificationSettings)
        {
            _verificationSettings = verificationSettings;
            LoadValues();
        }

        public bool DefaultIncludeIgnoredMessages => false;

        public bool IncludeIgnoredMessages
        {
            get { return Get<bool>();}
            set { Set(value); }
        }

        private void LoadValues()
        {
            IncludeIgnoredMessages = _verificationSettings.IncludeIgnoredMessages.Value;
        }

        /// <summary>
        /// Resets the stored setting itself and then re-reads it, so the property ends at the
        /// setting's reset value; the default assigned in between is overwritten by LoadValues.
        /// </summary>
        public void Reset()
        {
            _verificationSettings.IncludeIgnoredMessages.Reset();
            IncludeIgnoredMessages = DefaultIncludeIgnoredMessages;
            LoadValues();
        }

        public void Save()
        {
            _verificationSettings.BeginEdit();
            _verificationSettings.IncludeIgnoredMessages.Value = IncludeIgnoredMessages;
            _verificationSettings.EndEdit();
        }
    }
}
