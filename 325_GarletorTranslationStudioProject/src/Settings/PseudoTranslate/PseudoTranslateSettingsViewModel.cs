using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using Garletor.Desktop.Platform.MVVM;
using Garletor.ProjectApi.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.PseudoTranslate
{
	/// <summary>
	/// Represents the ViewModel part in the Pseudo translate settings page.
	/// </summary>
	public class PseudoTranslateSettingsViewModel : ValidationViewModelBase
    {
        /// <summary>
        /// Holds the settings group edited by this page; it is never null after construction.
        /// </summary>
        private readonly PseudoTranslateSettings _pseudoTranslateSettings;

        /// <summary>
        /// Creates a new instance of PseudoTranslateSettingsViewModel
        /// </summary>
        /// <param name="pseudoTranslateSettings">Pseudo translate settings</param>
        public PseudoTranslateSettingsViewModel(PseudoTranslateSettings pseudoTranslateSettings)
        {
            // The settings group is required; every load, save and reset reads it.
            _pseudoTranslateSettings = pseudoTranslateSettings ?? throw new ArgumentNullException("pseudoTranslateSettings");
            LoadValues();
        }

        #region Properties
        /// <summary>
        /// Gets the default deterministic pseudo translate value.
        /// </summary>
        /// <value>
        /// The default deterministic pseudo translate value.
        /// </value>
        public bool DefaultDeterministicPseudoTranslate { get { return false; } }

        /// <summary>
        /// Gets the default append start value.
        /// </summary>
        /// <value>
        /// The default append start value.
        /// </value>
        public bool DefaultAppendStart { get { return true; } }

        /// <summary>
        /// Gets the default append start string.
        /// </summary>
        /// <value>
        /// The default append start string.
        /// </value>
        public string DefaultAppendStartString { get { return "_"; } }

        /// <summary>
        /// Gets the default append end value.
        /// </summary>
        /// <value>
        /// The default append end value.
        /// </value>
        public bool DefaultAppendEnd { get { return true; } }

        /// <summary>
        /// Gets the default append end string.
        /// </summary>
        /// <value>
        /// The default append end string.
        /// </value>
        public string DefaultAppendEndString { get { return "_"; } }

        /// <summary>
        /// Gets the default alter on paragraph unit value.
        /// </summary>
        /// <value>
        /// The default alter on paragraph unit value.
        /// </value>
        public bool DefaultAlterOnParagraphUnit { get { return false; } }

        /// <summary>
        /// Gets the default expansion limit.
        /// </summary>
        /// <value>
        /// The default expansion limit.
        /// </value>
        public string DefaultExpansionLimit { get { return 1.3.ToString("0.0", CultureInfo.InvariantCulture); } }

        /// <summary>
        /// Gets the default use dollar sign value.
        /// </summary>
        /// <value>
        /// The default use dollar sign value.
        /// </value>
        public bool DefaultUseDollarSign { get { return false; } }

        /// <summary>
        /// Gets or sets the value for the random pseudo translate checkbox.
        /// </summary>
        /// <value>
        /// The value for the random pseudo translate checkbox.
        /// </value>
        public bool RandomPseudoTranslateTypeChecked
        {
            // Random and deterministic are two choices of one setting: LoadValues always sets them
            // opposite to each other, and Save stores only the deterministic flag.
            get { return Get<bool>("RandomPseudoTranslateTypeChecked"); }
            set { Set("RandomPseudoTranslateTypeChecked", value); }
        }

        /// <summary>
        /// Gets or sets the value for the deterministic pseudo translate checkbox.
        /// </summary>
        /// <value>
        /// The value for the deterministic pseudo translate checkbox.
        /// </value>
        public bool DeterministicPseudoTranslateTypeChecked
        {
            get { return Get<bool>("DeterministicPseudoTranslateTypeChecked"); }
            set { Set("DeterministicPseudoTranslateTypeChecked", value); }
        }

        /// <summary>
        /// Gets or sets the value for the append start checkbox.
        /// </summary>
        /// <value>
        /// The value for the append start checkbox.
        /// </value>
        public bool AppendStartEnabled
        {
            get { return Get<bool>("AppendStartEnabled"); }
            set { Set("AppendStartEnabled", value); }
        }

        /// <summary>
        /// Gets or sets the value for the append start characters.
        /// </summary>
        /// <value>
        /// The value for the append start characters.
        /// </value>
        public string AppendStartCharacters
        {
            get { return Get<string>("AppendStartCharacters"); }
            set { Set(name: "AppendStartCharacters", value: value); }
        }

        /// <summary>
        /// Gets or sets the value for the append end checkbox.
        /// </summary>
        /// <value>
        /// The value for the append end checkbox.
        /// </value>
        public bool AppendEndEnabled
        {
            get { return Get<bool>("AppendEndEnabled"); }
            set { Set("AppendEndEnabled", value); }
        }

        /// <summary>
        /// Gets or sets the value for the append end characters.
        /// </summary>
        /// <value>
        /// The value for the append end characters.
        /// </value>
        public string AppendEndCharacters
        {
            get { return Get<string>("AppendEndCharacters"); }
            set { Set(name: "AppendEndCharacters", value: value); }
        }

        /// <summary>
        /// Gets or sets the value for the alter on paragraph checkbox.
        /// </summary>
        /// <value>
        /// The value for the alter on paragraph checkbox.
        /// </value>
        public bool AlterOnParagraphChecked
        {
            get { return Get<bool>("AlterOnParagraphChecked"); }
            set { Set("AlterOnParagraphChecked", value); }
        }

        /// <summary>
        /// Gets or sets the value for the alter on segment checkbox.
        /// </summary>
        /// <value>
        /// The value for the alter on segment checkbox.
        /// </value>
        public bool AlterOnSegmentChecked
        {
            get { return Get<bool>("AlterOnSegmentChecked"); }
            set { Set("AlterOnSegmentChecked", value); }
        }

        /// <summary>
        /// Gets or sets the value for the expansion limit text box
        /// </summary>
        [Required(AllowEmptyStrings = false, ErrorMessageResourceType = typeof(StringResources), ErrorMessageResourceName = "ValueRequiredValidation"), Range(0, 5.9, ErrorMessageResourceType = typeof(StringResources), ErrorMessageResourceName = "ExpansionLimit_RangeValidation")]
        public string ExpansionLimit
        {
            get { return Get<string>("ExpansionLimit"); }
            set { Set(name: "ExpansionLimit", value: value); }
        }

        /// <summary>
        /// Gets or sets the value for the dictionary use checkbox
        /// </summary>
        public bool DictionaryUseChecked
        {
            get { return Get<bool>("DictionaryUseChecked"); }
            set { Set("DictionaryUseChecked", value); }
        }

        /// <summary>
        /// Gets or sets the value for the dollar sign use radio button
        /// </summary>
        public bool DollarSignUseChecked
        {
            // Dictionary and dollar sign are two choices of one setting: Save stores only
            // DictionaryUseChecked, so this flag is not written back itself.
            get { return Get<bool>("DollarSignUseChecked"); }
            set { Set("DollarSignUseChecked", value); }
        }
        #endregion

        #region Public Methods
        /// <summary>
		/// Default the pseudo translate project settings.
		/// </summary>
		public void Reset()
        {
            // Settings are reset first, then the UI defaults are applied, and LoadValues runs
            // last, so the final shown values come from the reset settings.
            ResetSettings();
            ResetUI();
            LoadValues();
        }

        private void ResetSettings()
        {
            _pseudoTranslateSettings.DeterministicPseudoTranslation.Reset();
            _pseudoTranslateSettings.AppendStart.Reset();
            _pseudoTranslateSettings.AppendStartString.Reset();
            _pseudoTranslateSettings.AppendEnd.Reset();
            _pseudoTranslateSettings.AppendEndString.Reset();
            _pseudoTranslateSettings.AppendToUnit.Reset();
            _pseudoTranslateSettings.ExpansionLimit.Reset();
            _pseudoTranslateSettings.UseDictionary.Reset();
        }

        /// <summary>
        /// These values match the Default... properties above; keep both in step if a default
        /// changes.
        /// </summary>
        private void ResetUI()
        {
            DeterministicPseudoTranslateTypeChecked = false;
            RandomPseudoTranslateTypeChecked = true;
            AppendStartEnabled = true;
            AppendStartCharacters = "_";
            AppendEndEnabled = true;
            AppendEndCharacters = "_";
            AlterOnParagraphChecked = false;
            AlterOnSegmentChecked = true;
            // Formatted with the invariant culture so the value shows as "1.3" whatever the user's
            // locale, and parses back the same way in Save.
            ExpansionLimit = 1.3.ToString("0.0", CultureInfo.InvariantCulture);
            DictionaryUseChecked = true;
            DollarSignUseChecked = false;
        }

        /// <summary>
		/// Saves the pseudo translate project settings.
		/// </summary>
		public void Save()
        {
            _pseudoTranslateSettings.BeginEdit();
            _pseudoTranslateSettings.DeterministicPseudoTranslation.Value = DeterministicPseudoTranslateTypeChecked;
            _pseudoTranslateSettings.AppendStart.Value = AppendStartEnabled;
            _pseudoTranslateSettings.AppendStartString.Value = AppendStartCharacters;
            _pseudoTranslateSettings.AppendEnd.Value = AppendEndEnabled;
            _pseudoTranslateSettings.AppendEndString.Value = AppendEndCharacters;
            // Only the paragraph choice is checked; any other state is stored as segment.
            _pseudoTranslateSettings.AppendToUnit.Value = AlterOnParagraphChecked ? AppendToUnitType.AppendToParagraphUnit : AppendToUnitType.AppendToSegment;
            // TryParse overwrites this initial value, so it is not a fallback; if parsing fails,
            // the stored limit is simply left unchanged.
            double value = 1.3;
            if (double.TryParse(ExpansionLimit, NumberStyles.Any, CultureInfo.InvariantCulture, out value))
            {
                _pseudoTranslateSettings.ExpansionLimit.Value = value;
            }
            _pseudoTranslateSettings.UseDictionary.Value = DictionaryUseChecked;
           
            _pseudoTranslateSettings.EndEdit();
        }
        #endregion

        #region Private Methods
		private void LoadValues()
		{
            DeterministicPseudoTranslateTypeChecked = _pseudoTranslateSettings.DeterministicPseudoTranslation.Value;
            RandomPseudoTranslateTypeChecked = !_pseudoTranslateSettings.DeterministicPseudoTranslation.Value;
            AppendStartEnabled = _pseudoTranslateSettings.AppendStart.Value;
            AppendStartCharacters = _pseudoTranslateSettings.AppendStartString.Value;
            AppendEndEnabled = _pseudoTranslateSettings.AppendEnd.Value;
            AppendEndCharacters = _pseudoTranslateSettings.AppendEndString.Value;
            // Both checkboxes are set from one comparison each, so at most one of them is true
            // after loading.
            AlterOnParagraphChecked = _pseudoTranslateSettings.AppendToUnit == AppendToUnitType.AppendToParagraphUnit;
            AlterOnSegmentChecked = _pseudoTranslateSettings.AppendToUnit == AppendToUnitType.AppendToSegment;
		    // Formatted to one decimal place with the invariant culture, e.g. a stored 2.25 shows
		    // as "2.3".
		    ExpansionLimit = _pseudoTranslateSettings.ExpansionLimit.Value.ToString("0.0", CultureInfo.InvariantCulture);
		    DictionaryUseChecked = _pseudoTranslateSettings.UseDictionary.Value;
            DollarSignUseChecked = !_pseudoTranslateSettings.UseDictionary.Value;
		}
       
        #endregion
    }
}
