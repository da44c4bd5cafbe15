/*
 * Keeps the fail-criteria score, text length and unit for the scoring page as bindable values,
 * stored through the base class's named Get and Set. The constructor copies them from the settings
 * group and, when a group is given, copies them again each time the group raises its changed
 * event; Detach removes that handler. SaveValuesToSettings writes all three values back.
 * ResetToDefaults restores only the score and the length and leaves the unit as it is.
 * FailCriteriaUnits offers every FailCriteriaUnit name in lower case for choosing the unit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.Settings.SettingsPageStrategy;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.ScoringSettings
{
    internal class ScoringViewModel : TqaSettingsViewModel
    {
        /// <summary>
        /// These defaults, score 10 and length 1000, are used only by ResetToDefaults.
        /// </summary>
        private const int DefaultTQATextScoreValue = 10;
        private const int DefaultTQATextLengthValue = 1000;        
        private readonly TranslationQualityAssessmentSettings _settings;        

        public ScoringViewModel(ITqaSettingsPageStrategy tqaPageStrategy, IProject project, TranslationQualityAssessmentSettings settings) : base(tqaPageStrategy, project)
        {
            _settings = settings;          
            InitializeThresholdValuesFromSettings();
            // A profile imported on the profiles page changes them (after a save they are what this page saved).
            if (settings != null)
                settings.TranslationQualityAssessmentSettingsChanged += Reload;
        }

        private void Reload(object sender, EventArgs e) => InitializeThresholdValuesFromSettings();

        /// <summary>
        /// Ends the reloads when the page goes (the settings group lives on in the project's bundle); assumes settings.
        /// </summary>
        internal void Detach() => _settings.TranslationQualityAssessmentSettingsChanged -= Reload;

        /// <summary>
        /// Held in lower case, in the same form as the DisplayName entries of FailCriteriaUnits.
        /// </summary>
        public string TQATextUnitValue
        {
            get => Get<string>("TQATextUnitValue");
            set => Set(name: "TQATextUnitValue", value: value);
        }

        public int TQATextLengthValue
        {
            get => Get<int>("TQATextLengthValue");
            set => Set("TQATextLengthValue", value);
        }

        public int TQAScoreValue
        {
            get => Get<int>("TQAScoreValue");
            set => Set("TQAScoreValue", value);
        }

        public List<FailCriteriaDisplayItem> FailCriteriaUnits
        {
            get
            {
                // The list is built afresh on every read, so each get returns a new list with one
                // item per enum member.
                var tqaUnitsObjects = ((FailCriteriaUnit[])Enum.GetValues(typeof(FailCriteriaUnit))).Cast<FailCriteriaUnit>();
                return tqaUnitsObjects.Select(e => new FailCriteriaDisplayItem()
                {
                    DisplayName = e.ToString().ToLower()
                }).ToList();
            }
        }

        
        private void InitializeThresholdValuesFromSettings()
        {
            // With no settings there is nothing to copy, and the properties keep their current
            // values.
            if (_settings == null)
                return;

            TQAScoreValue = _settings.FailCriteriaScore.Value;
            TQATextLengthValue = _settings.FailCriteriaLength.Value;
            var unit = _settings.FailCriteriaUnit.Value;
            // A null or empty stored unit falls back to "characters". Any other value is lowered:
            // a stored "Words" becomes "words".
            TQATextUnitValue = string.IsNullOrEmpty(unit) ? FailCriteriaUnit.Characters.ToString().ToLower() : unit.ToLower();
        }

        /// <summary>
        /// Requires settings to be present. The unit is written as held, which is lower case when
        /// it came from settings or from FailCriteriaUnits.
        /// </summary>
        internal void SaveValuesToSettings()
        {
            _settings.FailCriteriaScore.Value = TQAScoreValue;
            _settings.FailCriteriaLength.Value = TQATextLengthValue;
            _settings.FailCriteriaUnit.Value = TQATextUnitValue;
        }

        internal void ResetToDefaults()
        {
            TQAScoreValue = DefaultTQATextScoreValue;
            TQATextLengthValue = DefaultTQATextLengthValue;
        }
    }
}
