/*
 * Holds twenty settings, eighteen switches and two choices, each in a private field behind a
 * property whose setter stores the value and then raises OnPropertyChanged with that setting's
 * key. PopulateFromSettingsBundle and SaveToSettingsBundle move all twenty between these
 * properties and the settings group of one file type configuration. ResetToDefaults puts the
 * default constants back. Loading and resetting both assign through the properties, so each raises
 * one change notification per setting. A setting lives in seven places: its key, default, field
 * and property, and one line in each of the three methods; a line left out of a method means that
 * setting is not loaded, saved or reset.
 */
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Native.FrameMaker.Common.Settings
{
    /// <summary>
    /// The general settings of the FrameMaker file type: which parts of a document besides its body text
    /// are offered for translation, and how special characters, line breaks and hyphens are shown.
    /// </summary>
    public class CommonSettings : FileTypeSettingsBase
    {
        /// <summary>
        /// Each key does two jobs: it names the value in the settings group, and it is the name
        /// passed to OnPropertyChanged. Changing a key's text means values saved under the old text
        /// are no longer looked up, and listeners receive the new name. Renaming only the constant
        /// changes neither.
        /// </summary>
        private const string SettingProcessWithoutCompatibilityCheck = "ProcessWithoutCompatibilityCheck";
        private const string SettingConvertExcludeIndexMarkers = "ConvertExcludeIndexMarkers";
        private const string SettingConvertIndexLevelEntrySegment = "ConvertIndexLevelEntrySegment";
        private const string SettingConvertLineBreaks = "ConvertLineBreaks";
        private const string SettingProcessAutonumberDefinitions = "ProcessAutonumberDefinitions";
        private const string SettingProcessElementDefinitions = "ProcessElementDefinitions";
        private const string SettingProcessElementAttributeValues = "ProcessElementAttributeValues";
        private const string SettingProcessFileInfo = "ProcessFileInfo";
        private const string SettingProcessHiddenConditionalText = "ProcessHiddenConditionalText";
        private const string SettingProcessMasterPages = "ProcessMasterPages";
        private const string SettingProcessReferenceFormats = "ProcessReferenceFormats";
        private const string SettingProcessReferencePages = "ProcessReferencePages";
        private const string SettingProcessSpecialCharsAsText = "ProcessSpecialCharsAsText";
        private const string SettingProcessSpecialFormatting = "ProcessSpecialFormatting";
        private const string SettingProcessTextInsetContent = "ProcessTextInsetContent";
        private const string SettingProcessVariables = "ProcessVariables";
        private const string SettingRemoveHyphens = "RemoveHyphens";
        private const string SettingProcessExternalXrefs = "ProcessExternalXrefs";
        private const string SettingReferencePageType = "ReferencePageType";
        private const string SettingVariableProcessType = "VariableProcessType";

        /// <summary>
        /// Each default is handed to the group read, to the group update and to ResetToDefaults, so
        /// changing it here changes all three together. Every switch starts off except the two set
        /// to true below.
        /// </summary>
        private const bool DefaultProcessWithoutCompatibilityCheck = false;
        private const bool DefaultConvertExcludeIndexMarkers = false;
        private const bool DefaultConvertIndexLevelEntrySegment = false;
        private const bool DefaultConvertLineBreaks = false;
        private const bool DefaultProcessAutonumberDefinitions = false;
        private const bool DefaultProcessElementDefinitions = false;
        private const bool DefaultProcessElementAttributeValues = false;
        private const bool DefaultProcessFileInfo = false;
        private const bool DefaultProcessHiddenConditionalText = false;
        private const bool DefaultProcessMasterPages = false;
        private const bool DefaultProcessReferenceFormats = false;
        private const bool DefaultProcessReferencePages = false;
        /// <summary>
        /// One of the two switches that start on; a new object and a reset both leave it true.
        /// </summary>
        private const bool DefaultProcessSpecialCharsAsText = true;
        private const bool DefaultProcessSpecialFormatting = false;
        private const bool DefaultProcessTextInsetContent = false;
        private const bool DefaultProcessVariables = false;
        /// <summary>
        /// The other switch that starts on, so a new or reset object removes hyphens until this is
        /// turned off.
        /// </summary>
        private const bool DefaultRemoveHyphens = true;
        private const bool DefaultProcessExternalXrefs = false;
        /// <summary>
        /// LVariableIRationalsChars and NameString are the first members of their enums, so both
        /// defaults equal the value an enum field holds before any assignment.
        /// </summary>
        private const ReferencePageType DefaultReferencePageType = ReferencePageType.LVariableIRationalsChars;
        private const VariableType DefaultVariableProcessType = VariableType.NameString;

        /// <summary>
        /// In the code here these fields are written only by the property setters, so every change
        /// goes through OnPropertyChanged; assigning a field directly would skip that notification.
        /// </summary>
        private bool _processWithoutCompatibilityCheck;
        private bool _convertExcludeIndexMarkers;
        private bool _convertIndexLevelEntrySegment;
        private bool _convertLineBreaks;
        private bool _processAutonumberDefinitions;
        private bool _processElementDefinitions;
        private bool _processElementAttributeValues;
        private bool _processFileInfo;
        private bool _processHiddenConditionalText;
        private bool _processMasterPages;
        private bool _processReferenceFormats;
        private bool _processReferencePages;
        private bool _processSpecialCharsAsText;
        private bool _processSpecialFormatting;
        private bool _processTextInsetContent;
        private bool _processVariables;
        private bool _removeHyphens;
        private bool _processExternalXrefs;
        private ReferencePageType _referencePageType;
        private VariableType _variableProcessType;

        /// <summary>
        /// Sets every setting through ResetToDefaults, so a new object holds exactly the values a
        /// reset gives.
        /// </summary>
        public CommonSettings()
        {
            // Because the reset assigns through the properties, twenty change notifications are
            // raised while the object is still being built.
            ResetToDefaults();
        }

        /// <summary>
        /// Files of a FrameMaker version the filter was not made for are processed all the same.
        /// </summary>
        public bool ProcessWithoutCompatibilityCheck
        {
            get { return _processWithoutCompatibilityCheck; }
            // Every setter follows this pattern: store, then notify with the key. Nothing compares
            // the new value with the old one, so assigning the current value still raises the
            // notification.
            set { _processWithoutCompatibilityCheck = value; OnPropertyChanged(SettingProcessWithoutCompatibilityCheck); }
        }

        /// <summary>
        /// Index markers are excluded from the text as tags.
        /// </summary>
        public bool ConvertExcludeIndexMarkers
        {
            get { return _convertExcludeIndexMarkers; }
            set { _convertExcludeIndexMarkers = value; OnPropertyChanged(SettingConvertExcludeIndexMarkers); }
        }

        /// <summary>
        /// Each level of an index entry becomes a segment of its own.
        /// </summary>
        public bool ConvertIndexLevelEntrySegment
        {
            get { return _convertIndexLevelEntrySegment; }
            set { _convertIndexLevelEntrySegment = value; OnPropertyChanged(SettingConvertIndexLevelEntrySegment); }
        }

        /// <summary>
        /// Forced line breaks become inline tags.
        /// </summary>
        public bool ConvertLineBreaks
        {
            get { return _convertLineBreaks; }
            set { _convertLineBreaks = value; OnPropertyChanged(SettingConvertLineBreaks); }
        }

        /// <summary>
        /// Autonumber formats are offered for translation.
        /// </summary>
        public bool ProcessAutonumberDefinitions
        {
            get { return _processAutonumberDefinitions; }
            set { _processAutonumberDefinitions = value; OnPropertyChanged(SettingProcessAutonumberDefinitions); }
        }

        /// <summary>
        /// Element definitions are offered for translation.
        /// </summary>
        public bool ProcessElementDefinitions
        {
            get { return _processElementDefinitions; }
            set { _processElementDefinitions = value; OnPropertyChanged(SettingProcessElementDefinitions); }
        }

        /// <summary>
        /// The values of element attributes are offered for translation.
        /// </summary>
        public bool ProcessElementAttributeValues
        {
            get { return _processElementAttributeValues; }
            set { _processElementAttributeValues = value; OnPropertyChanged(SettingProcessElementAttributeValues); }
        }

        /// <summary>
        /// The document's file information is offered for translation.
        /// </summary>
        public bool ProcessFileInfo
        {
            get { return _processFileInfo; }
            set { _processFileInfo = value; OnPropertyChanged(SettingProcessFileInfo); }
        }

        /// <summary>
        /// Hidden conditional text is offered for translation.
        /// </summary>
        public bool ProcessHiddenConditionalText
        {
            get { return _processHiddenConditionalText; }
            set { _processHiddenConditionalText = value; OnPropertyChanged(SettingProcessHiddenConditionalText); }
        }

        /// <summary>
        /// The text of master pages is offered for translation.
        /// </summary>
        public bool ProcessMasterPages
        {
            get { return _processMasterPages; }
            set { _processMasterPages = value; OnPropertyChanged(SettingProcessMasterPages); }
        }

        /// <summary>
        /// Cross-reference formats are offered for translation.
        /// </summary>
        public bool ProcessReferenceFormats
        {
            get { return _processReferenceFormats; }
            set { _processReferenceFormats = value; OnPropertyChanged(SettingProcessReferenceFormats); }
        }

        /// <summary>
        /// The text of reference pages is offered for translation, as ReferencePageType says.
        /// </summary>
        public bool ProcessReferencePages
        {
            get { return _processReferencePages; }
            set { _processReferencePages = value; OnPropertyChanged(SettingProcessReferencePages); }
        }

        /// <summary>
        /// Special characters are shown as text rather than tags.
        /// </summary>
        public bool ProcessSpecialCharsAsText
        {
            get { return _processSpecialCharsAsText; }
            // Unlike most switches, this one is true on a new object, so the notification from the
            // constructor already carries true.
            set { _processSpecialCharsAsText = value; OnPropertyChanged(SettingProcessSpecialCharsAsText); }
        }

        /// <summary>
        /// Special formatting is kept as tags.
        /// </summary>
        public bool ProcessSpecialFormatting
        {
            get { return _processSpecialFormatting; }
            set { _processSpecialFormatting = value; OnPropertyChanged(SettingProcessSpecialFormatting); }
        }

        /// <summary>
        /// The content of text insets (imported documents) is offered for translation.
        /// </summary>
        public bool ProcessTextInsetContent
        {
            get { return _processTextInsetContent; }
            set { _processTextInsetContent = value; OnPropertyChanged(SettingProcessTextInsetContent); }
        }

        /// <summary>
        /// Variable formats are offered for translation, as VariableProcessType says.
        /// </summary>
        public bool ProcessVariables
        {
            get { return _processVariables; }
            set { _processVariables = value; OnPropertyChanged(SettingProcessVariables); }
        }

        /// <summary>
        /// Discretionary hyphens are removed from the text.
        /// </summary>
        public bool RemoveHyphens
        {
            get { return _removeHyphens; }
            // Also true on a new object; a user who wants hyphens kept must turn it off.
            set { _removeHyphens = value; OnPropertyChanged(SettingRemoveHyphens); }
        }

        /// <summary>
        /// Cross-references to other documents are offered for translation.
        /// </summary>
        public bool ProcessExternalXrefs
        {
            get { return _processExternalXrefs; }
            set { _processExternalXrefs = value; OnPropertyChanged(SettingProcessExternalXrefs); }
        }

        /// <summary>
        /// Which reference pages are processed.
        /// </summary>
        public ReferencePageType ReferencePageType
        {
            // Stored, loaded and reset on its own; nothing here ties it to ProcessReferencePages,
            // so it keeps its value while that switch is off.
            get { return _referencePageType; }
            set { _referencePageType = value; OnPropertyChanged(SettingReferencePageType); }
        }

        /// <summary>
        /// How a variable is shown: by its name or as an object.
        /// </summary>
        public VariableType VariableProcessType
        {
            // Likewise independent of ProcessVariables: turning that switch off leaves this choice
            // as it was.
            get { return _variableProcessType; }
            set { _variableProcessType = value; OnPropertyChanged(SettingVariableProcessType); }
        }

        /// <summary>
        /// Reads all twenty settings from the group named by fileTypeConfigurationId, in
        /// declaration order, assigning each through its property. Listeners are called as each
        /// value arrives, so a listener watching several settings may see some already loaded and
        /// others not yet.
        /// </summary>
        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            // The group is fetched once and used for every read below.
            var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            // Each read passes the key and that setting's default constant, the same constant
            // ResetToDefaults assigns.
            ProcessWithoutCompatibilityCheck = GetSettingFromSettingsGroup(group, SettingProcessWithoutCompatibilityCheck, DefaultProcessWithoutCompatibilityCheck);
            ConvertExcludeIndexMarkers = GetSettingFromSettingsGroup(group, SettingConvertExcludeIndexMarkers, DefaultConvertExcludeIndexMarkers);
            ConvertIndexLevelEntrySegment = GetSettingFromSettingsGroup(group, SettingConvertIndexLevelEntrySegment, DefaultConvertIndexLevelEntrySegment);
            ConvertLineBreaks = GetSettingFromSettingsGroup(group, SettingConvertLineBreaks, DefaultConvertLineBreaks);
            ProcessAutonumberDefinitions = GetSettingFromSettingsGroup(group, SettingProcessAutonumberDefinitions, DefaultProcessAutonumberDefinitions);
            ProcessElementDefinitions = GetSettingFromSettingsGroup(group, SettingProcessElementDefinitions, DefaultProcessElementDefinitions);
            ProcessElementAttributeValues = GetSettingFromSettingsGroup(group, SettingProcessElementAttributeValues, DefaultProcessElementAttributeValues);
            ProcessFileInfo = GetSettingFromSettingsGroup(group, SettingProcessFileInfo, DefaultProcessFileInfo);
            ProcessHiddenConditionalText = GetSettingFromSettingsGroup(group, SettingProcessHiddenConditionalText, DefaultProcessHiddenConditionalText);
            ProcessMasterPages = GetSettingFromSettingsGroup(group, SettingProcessMasterPages, DefaultProcessMasterPages);
            ProcessReferenceFormats = GetSettingFromSettingsGroup(group, SettingProcessReferenceFormats, DefaultProcessReferenceFormats);
            ProcessReferencePages = GetSettingFromSettingsGroup(group, SettingProcessReferencePages, DefaultProcessReferencePages);
            // This read and the RemoveHyphens read are the only switch reads whose default is
            // true.
            ProcessSpecialCharsAsText = GetSettingFromSettingsGroup(group, SettingProcessSpecialCharsAsText, DefaultProcessSpecialCharsAsText);
            ProcessSpecialFormatting = GetSettingFromSettingsGroup(group, SettingProcessSpecialFormatting, DefaultProcessSpecialFormatting);
            ProcessTextInsetContent = GetSettingFromSettingsGroup(group, SettingProcessTextInsetContent, DefaultProcessTextInsetContent);
            ProcessVariables = GetSettingFromSettingsGroup(group, SettingProcessVariables, DefaultProcessVariables);
            RemoveHyphens = GetSettingFromSettingsGroup(group, SettingRemoveHyphens, DefaultRemoveHyphens);
            ProcessExternalXrefs = GetSettingFromSettingsGroup(group, SettingProcessExternalXrefs, DefaultProcessExternalXrefs);
            // The two choices are read with the same call as the switches, with an enum member as
            // the default instead of a bool.
            ReferencePageType = GetSettingFromSettingsGroup(group, SettingReferencePageType, DefaultReferencePageType);
            VariableProcessType = GetSettingFromSettingsGroup(group, SettingVariableProcessType, DefaultVariableProcessType);
        }

        /// <summary>
        /// Writes all twenty settings into the group named by fileTypeConfigurationId, with the
        /// same keys PopulateFromSettingsBundle reads. A save followed by a load with the same
        /// configuration id therefore reaches the same entries.
        /// </summary>
        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            // As in loading, the group is fetched once and shared by every update.
            var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            // Each update passes the key, the current value and the default constant, so saving
            // uses the same default as loading and resetting.
            UpdateSettingInSettingsGroup(group, SettingProcessWithoutCompatibilityCheck, ProcessWithoutCompatibilityCheck, DefaultProcessWithoutCompatibilityCheck);
            UpdateSettingInSettingsGroup(group, SettingConvertExcludeIndexMarkers, ConvertExcludeIndexMarkers, DefaultConvertExcludeIndexMarkers);
            UpdateSettingInSettingsGroup(group, SettingConvertIndexLevelEntrySegment, ConvertIndexLevelEntrySegment, DefaultConvertIndexLevelEntrySegment);
            UpdateSettingInSettingsGroup(group, SettingConvertLineBreaks, ConvertLineBreaks, DefaultConvertLineBreaks);
            UpdateSettingInSettingsGroup(group, SettingProcessAutonumberDefinitions, ProcessAutonumberDefinitions, DefaultProcessAutonumberDefinitions);
            UpdateSettingInSettingsGroup(group, SettingProcessElementDefinitions, ProcessElementDefinitions, DefaultProcessElementDefinitions);
            UpdateSettingInSettingsGroup(group, SettingProcessElementAttributeValues, ProcessElementAttributeValues, DefaultProcessElementAttributeValues);
            UpdateSettingInSettingsGroup(group, SettingProcessFileInfo, ProcessFileInfo, DefaultProcessFileInfo);
            UpdateSettingInSettingsGroup(group, SettingProcessHiddenConditionalText, ProcessHiddenConditionalText, DefaultProcessHiddenConditionalText);
            UpdateSettingInSettingsGroup(group, SettingProcessMasterPages, ProcessMasterPages, DefaultProcessMasterPages);
            UpdateSettingInSettingsGroup(group, SettingProcessReferenceFormats, ProcessReferenceFormats, DefaultProcessReferenceFormats);
            UpdateSettingInSettingsGroup(group, SettingProcessReferencePages, ProcessReferencePages, DefaultProcessReferencePages);
            // The current value is written here and not re-read, so the order of these lines has
            // no effect on what is stored.
            UpdateSettingInSettingsGroup(group, SettingProcessSpecialCharsAsText, ProcessSpecialCharsAsText, DefaultProcessSpecialCharsAsText);
            UpdateSettingInSettingsGroup(group, SettingProcessSpecialFormatting, ProcessSpecialFormatting, DefaultProcessSpecialFormatting);
            UpdateSettingInSettingsGroup(group, SettingProcessTextInsetContent, ProcessTextInsetContent, DefaultProcessTextInsetContent);
            UpdateSettingInSettingsGroup(group, SettingProcessVariables, ProcessVariables, DefaultProcessVariables);
            UpdateSettingInSettingsGroup(group, SettingRemoveHyphens, RemoveHyphens, DefaultRemoveHyphens);
            UpdateSettingInSettingsGroup(group, SettingProcessExternalXrefs, ProcessExternalXrefs, DefaultProcessExternalXrefs);
            // The enum choices are saved through the same call as the switches, under their own
            // keys.
            UpdateSettingInSettingsGroup(group, SettingReferencePageType, ReferencePageType, DefaultReferencePageType);
            UpdateSettingInSettingsGroup(group, SettingVariableProcessType, VariableProcessType, DefaultVariableProcessType);
        }

        /// <summary>
        /// Restores all twenty settings through their setters, raising a notification for each,
        /// even for one already at its default.
        /// </summary>
        public override void ResetToDefaults()
        {
            ProcessWithoutCompatibilityCheck = DefaultProcessWithoutCompatibilityCheck;
            ConvertExcludeIndexMarkers = DefaultConvertExcludeIndexMarkers;
            ConvertIndexLevelEntrySegment = DefaultConvertIndexLevelEntrySegment;
            ConvertLineBreaks = DefaultConvertLineBreaks;
            ProcessAutonumberDefinitions = DefaultProcessAutonumberDefinitions;
            ProcessElementDefinitions = DefaultProcessElementDefinitions;
            ProcessElementAttributeValues = DefaultProcessElementAttributeValues;
            ProcessFileInfo = DefaultProcessFileInfo;
            ProcessHiddenConditionalText = DefaultProcessHiddenConditionalText;
            ProcessMasterPages = DefaultProcessMasterPages;
            ProcessReferenceFormats = DefaultProcessReferenceFormats;
            ProcessReferencePages = DefaultProcessReferencePages;
            // This line and the RemoveHyphens line turn a switch on; every other switch is turned
            // off by the reset.
            ProcessSpecialCharsAsText = DefaultProcessSpecialCharsAsText;
            ProcessSpecialFormatting = DefaultProcessSpecialFormatting;
            ProcessTextInsetContent = DefaultProcessTextInsetContent;
            ProcessVariables = DefaultProcessVariables;
            RemoveHyphens = DefaultRemoveHyphens;
            ProcessExternalXrefs = DefaultProcessExternalXrefs;
            // Resets the choice without touching ProcessReferencePages beyond its own line above.
            ReferencePageType = DefaultReferencePageType;
            VariableProcessType = DefaultVariableProcessType;
        }
    }
}
