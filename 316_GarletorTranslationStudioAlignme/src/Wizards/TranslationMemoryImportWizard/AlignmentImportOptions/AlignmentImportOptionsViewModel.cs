/*
 * View model behind the alignment import options page, binding its check boxes and text box
 * directly onto the ImportSettings and UseAlignmentMetaData held in the wizard data, so edits land
 * there without a separate save step. Four booleans present the single ExistingTUsUpdateMode value
 * as mutually exclusive options. The quality text is checked against the attributes on
 * AlignmentQuality before it is stored as an integer. Refresh must run once a language direction
 * is known, because it reads the field definitions that enable the field-values command.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Garletor.Desktop.Platform.MVVM;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Platform.UI.Validation;
using Garletor.TranslationStudio.Common.TranslationMemory;
using Garletor.TranslationStudio.Common.TranslationMemory.FieldValues;

namespace Garletor.TranslationStudio.AlignmentEditor.Wizards.TranslationMemoryImportWizard.AlignmentImportOptions
{
    public class AlignmentImportOptionsViewModel : ValidationViewModelBase
    {
        private readonly ImportSettings _importSettings;
        /// <summary>
        /// Starts empty and is replaced by the memory's field definitions in Refresh;
        /// ExecuteFieldCommand hands whatever is current to the dialog.
        /// </summary>
        private FieldDefinitionCollection _fields;
        private readonly FieldDialogCreator _creator;

        private readonly TranslationMemoryImportWizardData _wizardData;
        /// <summary>
        /// Text as bound to the view; after a rejected entry it is empty while the integer setting
        /// holds 0.
        /// </summary>
        private string _alignmentQuality;

        public AlignmentImportOptionsViewModel(TranslationMemoryImportWizardData data, FieldDialogCreator creator)
        {
            _wizardData = data;
            _importSettings = data.ImportSettings;
            // Assigning the flag its own current value leaves the data unchanged but goes through
            // the setter, which raises a change notification.
            IsAlignmentDataChecked = data.UseAlignmentMetaData;
            _fields = new FieldDefinitionCollection();
            FieldCommand = new DelegateCommand(ExecuteFieldCommand);

            _creator = creator;
            // The integer setting is shown as text, so 70 becomes "70", and the bound text box and
            // validation work on strings.
            _alignmentQuality = _importSettings.AlignmentQuality.ToString();
        }

        public bool EditEnabled
        {
            get => Get(() => EditEnabled);
            set => Set(() => EditEnabled, value);
        }

        public bool IsPlainTextChecked
        {
            get => _importSettings.PlainText;
            set
            {
                _importSettings.PlainText = value;
                RaisePropertyChanged("IsPlainTextChecked");
            }
        }

        public bool IsSubLanguagesChecked
        {
            get => _importSettings.CheckMatchingSublanguages;
            set
            {
                _importSettings.CheckMatchingSublanguages = value;
                RaisePropertyChanged("IsSubLanguagesChecked");
            }
        }

        public bool IsAlignmentDataChecked
        {
            get => _wizardData.UseAlignmentMetaData;
            set
            {
                _wizardData.UseAlignmentMetaData = value;
                RaisePropertyChanged("IsAlignmentDataChecked");
            }
        }

        public bool IsKeepMostRecentChecked
        {
            get => _importSettings.ExistingTUsUpdateMode ==
                   ImportSettings.TUUpdateMode.KeepMostRecent;
            set
            {
                // Setting false never changes the mode here or in the three sibling options; the
                // mode only moves when another option is set true, and only the property being set
                // raises a change.
                if (value != IsKeepMostRecentChecked)
                {
                    if (value)
                    {
                        _importSettings.ExistingTUsUpdateMode =
                            ImportSettings.TUUpdateMode.KeepMostRecent;
                    }
                    RaisePropertyChanged("IsKeepMostRecentChecked");
                }
            }
        }

        public bool IsLeaveUnchangedChecked
        {
            get =>
                _importSettings.ExistingTUsUpdateMode ==
                ImportSettings.TUUpdateMode.LeaveUnchanged;
            set
            {
                if (value != IsLeaveUnchangedChecked)
                {
                    if (value)
                    {
                        _importSettings.ExistingTUsUpdateMode =
                            ImportSettings.TUUpdateMode.LeaveUnchanged;
                    }
                    RaisePropertyChanged("IsLeaveUnchangedChecked");
                }
            }
        }

        public bool IsOverwriteChecked
        {
            get => _importSettings.ExistingTUsUpdateMode ==
                   ImportSettings.TUUpdateMode.Overwrite;
            set
            {
                if (value != IsOverwriteChecked)
                {
                    if (value)
                        _importSettings.ExistingTUsUpdateMode =
                            ImportSettings.TUUpdateMode.Overwrite;
                    RaisePropertyChanged("IsOverwriteChecked");
                }
            }
        }

        public bool IsAddNewChecked
        {
            get => _importSettings.ExistingTUsUpdateMode ==
                   ImportSettings.TUUpdateMode.AddNew;
            set
            {
                if (value != IsAddNewChecked)
                {
                    if (value)
                        _importSettings.ExistingTUsUpdateMode =
                            ImportSettings.TUUpdateMode.AddNew;
                    RaisePropertyChanged("IsAddNewChecked");
                }
            }
        }

        /// <summary>
        /// Together these attributes require a non-empty whole number from 0 to 100, checked by
        /// ValidateProperty in the setter.
        /// </summary>
        [Required(AllowEmptyStrings = false, ErrorMessageResourceType = typeof (StringResources),
            ErrorMessageResourceName = "ValueRequiredValidation")]
        [IsInteger(ErrorMessageResourceType = typeof (StringResources),
            ErrorMessageResourceName = "IsIntegerValidation")]
        [Range(0, 100, ErrorMessageResourceType = typeof (StringResources),
            ErrorMessageResourceName = "QualityRangeValidation")]
        public string AlignmentQuality
        {
            get => _alignmentQuality;
            set
            {
                if (_alignmentQuality != value)
                {
                    // Validation runs on the incoming text before anything is stored. For "85" it
                    // passes, so the text is kept and the setting becomes 85. For "150" the Range
                    // check fails, so the text is cleared and the setting reset to 0.
                    bool valid = ValidateProperty("AlignmentQuality", value);

                    if (valid)
                    {
                        _alignmentQuality = value;
                        // The TryParse result is ignored because validation has already accepted
                        // the text as an integer.
                        int.TryParse(value, out var quality);
                        _importSettings.AlignmentQuality = quality;
                    }
                    else
                    {
                        _alignmentQuality = string.Empty;
                        _importSettings.AlignmentQuality = 0;
                    }

                    RaisePropertyChanged("AlignmentQuality");
                }
            }
        }

        public bool IsUseXliffChecked
        {
            get => _importSettings.UseTmUserIdFromBilingualFile;
            set
            {
                _importSettings.UseTmUserIdFromBilingualFile = value;
                RaisePropertyChanged("IsUseXliffChecked");
            }
        }

        public string FieldValues
        {
            get => Get(() => FieldValues);
            set => Set(() => FieldValues, value);
        }

        public DelegateCommand FieldCommand { get; }

        public void Refresh()
        {
            // Reads the field definitions of the memory behind the chosen direction, so
            // TmLanguageDirection must be set; the page checks this before calling.
            _fields = _wizardData.TmLanguageDirection.TranslationMemory.FieldDefinitions;
            // Field editing is offered only when the memory defines at least one field; a null or
            // empty collection disables it.
            EditEnabled = _fields != null && _fields.Count > 0;
            RaisePropertyChanged("EditEnabled");

            // Values already chosen are shown again as a summary; with none set, FieldValues keeps
            // its previous text.
            if (_importSettings.ProjectSettings != null)
            {
                FieldValues = Util.GetFieldValuesDisplayString(_importSettings.ProjectSettings);
                RaisePropertyChanged("FieldValues");
            }
        }

        public void ExecuteFieldCommand()
        {
            // The creator hands back the previous values when the dialog is not confirmed, so
            // cancelling leaves ProjectSettings as it was. The summary text is rebuilt only when
            // values exist.
            _importSettings.ProjectSettings = _creator.GetFields(_fields, _importSettings.ProjectSettings);
            if (_importSettings.ProjectSettings != null)
            {
                FieldValues = Util.GetFieldValuesDisplayString(_importSettings.ProjectSettings);
                RaisePropertyChanged("FieldValues");
            }
        }
    }
}
