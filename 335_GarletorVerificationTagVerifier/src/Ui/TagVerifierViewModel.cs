/*
 * Backs the tag verifier settings page. Each check toggle and severity is a bindable property kept
 * in the base class's Get/Set store, while the stored Settings group is the persistent copy.
 * UpdateControl copies the stored values into the properties, and UpdateSettings writes them back
 * inside one BeginEdit/EndEdit block. Edits on the page therefore stay in the properties until
 * UpdateSettings runs. Whether the page is editable, and the header text shown when it is not,
 * come from the verification strategy for the given project.
 */
using System.Collections.ObjectModel;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.MVVM;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.ProjectApi.Settings.SettingsPageStrategy;
using Garletor.ProjectApi;
using Garletor.Verification.TagVerifier.UI;

namespace Garletor.Verification.TagVerifier.Ui
{
    public class TagVerifierViewModel : ValidationViewModelBase
    {
        /// <summary>
        /// This list is static, so every instance shares the same three severities (Error, Warning,
        /// Information) as the choices for the Sev properties.
        /// </summary>
        private static readonly ObservableCollection<Severity> _severitiesItemsList = new ObservableCollection<Severity>
                                                                                          {
                                                                                              new Severity(ErrorLevel.Error),
                                                                                              new Severity(ErrorLevel.Warning),
                                                                                              new Severity(ErrorLevel.Information),
                                                                                          };

        private readonly Settings _tagVerifierSettings;

        /// <summary>
        /// Only fetches the settings group and the enabled state. Nothing here copies stored values
        /// into the properties, so UpdateControl must run before they reflect the saved settings.
        /// </summary>
        public TagVerifierViewModel(ISettingsBundle dataSource, IVerificationSettingsPageStrategy verificationStrategy, IProject project)
        {
            _tagVerifierSettings = dataSource.GetSettingsGroup<Settings>(SettingsConstants.TagVerifierSettingsGroupId);

            IsEnabled = verificationStrategy.IsPageEnabledFor(project);
            DisabledHeaderMessage = verificationStrategy.GetDisabledMessageFor(project);
        }
        
        public bool CheckAddedTags
        {
            get { return Get<bool>(); }
            set { Set(value); }
        }

        public string DisabledHeaderMessage { get; }

        public bool CheckDeletedTags
        {
            get { return Get<bool>(); }
            set { Set(value); }
        }

        public bool CheckTagOrderChange
        {
            get { return Get<bool>(); }
            set { Set(value); }
        }

        /// <summary>
        /// Reset is ignored while the page is disabled. Otherwise the stored settings are reset
        /// first and then copied back into the properties, so the page shows the defaults.
        /// </summary>
        public void ResetToDefaults()
        {
            if (IsEnabled)
            {
                _tagVerifierSettings.ResetToDefaults();
                UpdateControl();
            }
        }

        public bool CheckGhostTags
        {
            get { return Get<bool>(); }
            set { Set(value); }
        }

        public bool CheckSpacingAroundTags
        {
            get { return Get<bool>(); }
            set { Set(value); }
        }

        public bool CheckIncludeTagId
        {
            get { return Get<bool>(); }
            set { Set(value); }
        }

        public bool CheckIgnoreFormattingTags
        {
            get { return Get<bool>(); }
            set { Set(value); }
        }

        public bool CheckIgnoreLockedSegments
        {
            get { return Get<bool>(); }
            set { Set(value); }
        }

        /// <summary>
        /// Maps to TreatNonBreakingSpaceAsSpace, which decides whether GetSpaces in the spacing
        /// check counts U+00A0 as a space.
        /// </summary>
        public bool CheckIgnoreDifference
        {
            get { return Get<bool>(); }
            set { Set(value); }
        }

        public bool IsEnabled
        {
            get { return Get(() => IsEnabled); }
            set { Set(() => IsEnabled, value); }
        }

        public ObservableCollection<Severity> SeverityItems
        {
            get { return _severitiesItemsList; }
        }

        public ErrorLevel SevAddedTags
        {
            get { return Get<ErrorLevel>(); }
            set { Set(value); }
        }

        public ErrorLevel SevCheckDeletedTags
        {
            get { return Get<ErrorLevel>(); }
            set { Set(value); }
        }

        public ErrorLevel SevCheckTagOrderChange
        {
            get { return Get<ErrorLevel>(); }
            set { Set(value); }
        }

        public ErrorLevel SevCheckGhostTags
        {
            get { return Get<ErrorLevel>(); }
            set { Set(value); }
        }

        public ErrorLevel SevCheckSpacingAroundTags
        {
            get { return Get<ErrorLevel>(); }
            set { Set(value); }
        }

        /// <summary>
        /// Each property is written to its matching setting. Two names differ: CheckGhostTags goes
        /// to ReportGhostTags, and CheckIgnoreDifference goes to TreatNonBreakingSpaceAsSpace.
        /// </summary>
        internal void UpdateSettings()
        {
            _tagVerifierSettings.BeginEdit();
            _tagVerifierSettings.AddedTagsErrorLevel.Value = SevAddedTags;
            _tagVerifierSettings.DeletedTagsErrorLevel.Value = SevCheckDeletedTags;
            _tagVerifierSettings.TagOrderChangedErrorLevel.Value = SevCheckTagOrderChange;
            _tagVerifierSettings.GhostTagErrorLevel.Value = SevCheckGhostTags;
            _tagVerifierSettings.SpaceAroundTagsErrorLevel.Value = SevCheckSpacingAroundTags;
            _tagVerifierSettings.CheckForAddedTags.Value = CheckAddedTags;
            _tagVerifierSettings.CheckForDeletedTags.Value = CheckDeletedTags;
            _tagVerifierSettings.CheckForTagOrderChange.Value = CheckTagOrderChange;
            _tagVerifierSettings.ReportGhostTags.Value = CheckGhostTags;
            _tagVerifierSettings.CheckSpaceAroundTags.Value = CheckSpacingAroundTags;
            _tagVerifierSettings.IgnoreFormattingTags.Value = CheckIgnoreFormattingTags;
            _tagVerifierSettings.IgnoreLockedSegments.Value = CheckIgnoreLockedSegments;
            _tagVerifierSettings.TreatNonBreakingSpaceAsSpace.Value = CheckIgnoreDifference;
            _tagVerifierSettings.CheckForIncludeTagId.Value = CheckIncludeTagId;
            _tagVerifierSettings.EndEdit();
        }
        internal void UpdateControl()
        {
            // The setting members are assigned straight to bool and ErrorLevel properties, which
            // relies on implicit conversions from the setting objects to their values;
            // UpdateSettings writes through .Value instead.
            CheckAddedTags = _tagVerifierSettings.CheckForAddedTags;
            SevAddedTags = _tagVerifierSettings.AddedTagsErrorLevel;
            CheckDeletedTags = _tagVerifierSettings.CheckForDeletedTags;
            SevCheckDeletedTags = _tagVerifierSettings.DeletedTagsErrorLevel;
            CheckTagOrderChange = _tagVerifierSettings.CheckForTagOrderChange;
            SevCheckTagOrderChange = _tagVerifierSettings.TagOrderChangedErrorLevel;
            CheckGhostTags = _tagVerifierSettings.ReportGhostTags;
            SevCheckGhostTags = _tagVerifierSettings.GhostTagErrorLevel;
            CheckSpacingAroundTags = _tagVerifierSettings.CheckSpaceAroundTags;
            SevCheckSpacingAroundTags = _tagVerifierSettings.SpaceAroundTagsErrorLevel;
            CheckIgnoreFormattingTags = _tagVerifierSettings.IgnoreFormattingTags;
            CheckIgnoreLockedSegments = _tagVerifierSettings.IgnoreLockedSegments;
            CheckIgnoreDifference = _tagVerifierSettings.TreatNonBreakingSpaceAsSpace;
            CheckIncludeTagId = _tagVerifierSettings.CheckForIncludeTagId;
        }        
    }
}
