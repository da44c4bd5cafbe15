using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;
using System;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings
{
    /// <summary>
    /// Represents the common settings for the bilingual filter.
    /// </summary>
    public sealed class CommonSettings : AbstractSettingsClass
    {
        /// <summary>
        /// Constant field to identify this specific setting.
        /// </summary>
        public override string SettingName
        {
            get
            {
                return "CommonSettings";
            }
        }

        /// <summary>
        /// Gets or sets if the actual process within the filter should not be version checked.
        /// </summary>
        public bool ProcessWithoutCompatibilityCheck { get; set; }

        /// <summary>
        /// Gets or sets the flag for skipping advanced font formatting within files using the bilingual filter,
        /// the rendered text will be displayed in a plain format without font formatting information.
        /// </summary>
        public bool SkipAdvancedFontFormatting { get; set; }

        /// <summary>
        ///  Gets or sets whether to view special characters  as text.
        /// </summary>
        public bool DisplaySpecialCharactersAsText { get; set; }

        /// <summary>
        /// Gets or sets whether segment forced line breaks.
        /// </summary>
        public bool SegmentTextAtForcedLineBreak { get; set; }

        /// <summary>
        /// Gets or sets whether the discretionary hyphen character is removed from the text.
        /// </summary>
        public bool RemoveDiscretionaryHyphens { get; set; }

        /// <summary>
        /// Gets or sets wheter the text for index markers will be excluded from the text.
        /// </summary>
        public bool ExcludeIndexMarkers { get; set; }

        /// <summary>
        /// Gets or sets whether the index entry levels are to be processed as separate segments.
        /// </summary>
        public bool CreateSegmentForIndexEntryLevels { get; set; }

        /// <summary>
        /// Gets or sets wheter the variable markup should be processed.
        /// </summary>
        public bool ProcessVariables { get; set; }

        /// <summary>
        /// Gets or sets wheter the master pages text should be processed.
        /// </summary>
        public bool ProcessMasterPages { get; set; }

        /// <summary>
        /// Gets or sets the setting for the variable processing
        /// </summary>
        public VariableProcessType VariableProcessType { get; set; }

        /// <summary>
        /// Gets or sets whether the metadata in the file info section is to be processed.
        /// </summary>
        public bool ProcessFileInfo { get; set; }

        /// <summary>
        /// Gets or sets whether the autonumber definitions are to be processed.
        /// </summary>
        public bool ProcessAutoNumberDefinitions { get; set; }

        /// <summary>
        /// Gets or sets whether the element definitions are to be processed.
        /// </summary>
        public bool ProcessElementDefinitions { get; set; }

        /// <summary>
        /// Gets or sets whether the text insets are to be processed.
        /// </summary>
        public bool ProcessTextInsetContent { get; set; }

        /// <summary>
        /// Gets or sets whether the element attribute values are to be processed.
        /// </summary>
        public bool ProcessElementAttributeValues { get; set; }

        /// <summary>
        /// Gets or sets whether hidden conditional text is to be processed.
        /// </summary>
        public bool ProcessHiddenConditionalText { get; set; }

        /// <summary>
        /// Gets or sets whether cross-reference formats are to be processed.
        /// </summary>
        public bool ProcessCrossRefFormat { get; set; }

        /// <summary>
        /// Gets or sets whether external references are to be processed.
        /// </summary>
        public bool ProcessExternalReferences { get; set; }

        /// <summary>
        /// Gets or sets whether track changes are to be applied to segments.
        /// </summary>
        public bool ApplyTrackChanges { get; set; }

        /// <summary>
        /// Gets or sets whether the reference pages should be processed.
        /// </summary>
        public bool ProcessReferencePages { get; set; }

        /// <summary>
        /// Gets or sets the pages processing setting option for reference pages.
        /// </summary>
        public ReferencePageType ReferencePageType { get; set; }

        /// <summary>
        /// Default value for the redefinition of the Process without compatibility check value.
        /// </summary>
        private const bool DefaultProcessWithoutCompatibilityCheck = false;

        /// <summary>
        /// Default value for the redefinition of the skip advanced font formatting flag value.
        /// </summary>
        private const bool DefaultSkipAdvancedFontFormatting = true;

        /// <summary>
        /// Default value for whether to view special characters as text.
        /// </summary>
        private const bool DefaultDisplaySpecialCharactersAsText = true;

        /// <summary>
        /// Default value for whether to segment forced line breaks.
        /// </summary>
        private const bool DefaultSegmentTextAtForcedLineBreak = true;

        /// <summary>
        /// Default value for whether to remove discretionary hyphens.
        /// </summary>
        private const bool DefaultRemoveDiscretionaryHyphens = true;

        /// <summary>
        /// Default value for whether to exclude text from index markers.
        /// </summary>
        private const bool DefaultExcludeIndexMarker = false;

        /// <summary>
        /// Default value for whether to process variables.
        /// </summary>
        private const bool DefaultProcessVariables = false;

        /// <summary>
        /// Default value for whether to process master pages.
        /// </summary>
        private const bool DefaultProcessMasterPages = false;

        /// <summary>
        /// Default value for whether to enable segmention for index entry levels.
        /// </summary>
        private const bool DefaultSegmentForIndexEntryLevel = false;

        /// <summary>
        /// Default value for the variable process setting.
        /// </summary>
        private const VariableProcessType DefaultVariableProcessType = VariableProcessType.UsedVariables;

        /// <summary>
        /// Default value whether to process the file info section.
        /// </summary>
        private const bool DefaultProcessFileInfo = false;

        /// <summary>
        /// Default value whether to process the autonumber definitions section.
        /// </summary>
        private const bool DefaultProcessAutoNumberDefinitions = false;

        /// <summary>
        /// Default value whether to process the element definitions section.
        /// </summary>
        private const bool DefaultProcessElementDefinitions = false;

        /// <summary>
        /// Default value whether to process text insets.
        /// </summary>
        private const bool DefaultProcessTextInsetContent = false;

        /// <summary>
        /// Default value whether to process the element attribute values.
        /// </summary>
        private const bool DefaultProcessElementAttributeValues = true;

        /// <summary>
        /// Default value whether to process hidden conditional text.
        /// </summary>
        private const bool DefaultProcessHiddenConditionalText = false;

        /// <summary>
        /// Default value whether to process external cross references.
        /// </summary>
        private const bool DefaultProcessExternalRef = false;

        /// <summary>
        /// Default value whether to process cross-reference formats.
        /// </summary>
        private const bool DefaultProcessCrossRefFormat = false;

        /// <summary>
        /// Default value whether to accept track changes or not.
        /// </summary>
        private const bool DefaultApplyTrackChanges = true;

        /// <summary>
        /// Default value to process reference pages.
        /// </summary>
        private const bool DefaultProcessReferencePages = false;

        /// <summary>
        /// Default value for the reference page type setting.
        /// </summary>
        private const ReferencePageType DefaultReferencePageType = ReferencePageType.CustomizedPages;



        /// <summary>
        ///The named key for assigning a value to the setting.
        /// </summary>
        private const string SettingProcessWithoutCompatibilityCheck = "ProcessWithoutCompatibilityCheck";

        /// <summary>
        /// The named key for assigning a value to the setting skip advanced font formatting.
        /// </summary>
        private const string SettingSkipAdvancedFontFormatting = "SkipAdvancedFontFormatting";

        /// <summary>
        /// The named key for assigning a value to view special characters as text in the filter preview or not.
        /// </summary>
        private const string SettingDisplaySpecialCharactersAsText = "DisplaySpecialCharactersAsText";

        /// <summary>
        /// The named key for segmenting forced line breaks.
        /// </summary>
        private const string SettingSegmentTextAtForcedLineBreak = "SegmentTextAtForcedLineBreak";

        /// <summary>
        /// The named key for removal of discretionary hyphens.
        /// </summary>
        private const string SettingRemoveDiscretionaryHyphens = "RemoveDiscretionaryHyphens";

        /// <summary>
        /// The named key for excluding index markers text from the regular text.
        /// </summary>
        private const string SettingExcludeIndexMarker = "ExcludeIndexMarkers";

        /// <summary>
        /// The named key for excluding variable markup from the regular processing.
        /// </summary>
        private const string SettingProcessVariables = "ProcessVariables";

        /// <summary>
        /// The named key for excluding the master pages markup from the regular processing.
        /// </summary>
        private const string SettingMasterPages = "MasterPages";

        /// <summary>
        /// The named key for the process type setting.
        /// </summary>
        private const string SettingVariableProcessType = "VariableProcessType";

        /// <summary>
        /// The named key for the segmenting index entry levels setting.
        /// </summary>
        private const string SettingSegmentForIndexEntryLevel = "IndexLevelEntrySegment";

        /// <summary>
        /// The named key for the process file info setting.
        /// </summary>
        private const string SettingProcessFileInfo = "ProcessFileInfo";

        /// <summary>
        /// The named key for the  process autonumber definitions setting.
        /// </summary>
        private const string SettingProcessAutoNumberDefinitions = "ProcessAutoNumberDefinitions";

        /// <summary>
        /// The named key for the process element definitions setting.
        /// </summary>
        private const string SettingProcessElementDefinitions = "ProcessElementDefinitions";

        /// <summary>
        /// The named key for the process text insert setting.
        /// </summary>
        private const string SettingTextInsetContent = "TextInsetContent";

        /// <summary>
        /// The named key for the process element attribute value setting.
        /// </summary>
        private const string SettingProcessElementAttributeValues = "ProcessElementAttributeValues";

        /// <summary>
        /// The named key for the process hidden conditional text
        /// </summary>
        private const string SettingProcessHiddenConditionalText = "ProcessHiddenConditionalText";

        /// <summary>
        /// The named key for the process outside cross references
        /// </summary>
        private const string SettingProcessExternalXrefs = "ProcessExternalXrefs";

        /// <summary>
        /// The name key for the process refrence formats
        /// </summary>
        private const string SettingProcessCrossRefFormat = "ReferenceFormats";

        /// <summary>
        /// The named key for the process track changes setting.
        /// </summary>
        private const string SettingApplyTrackChanges = "ApplyTrackChanges";

        /// <summary>
        /// The named key for the process reference pages setting.
        /// </summary>
        private const string SettingReferencePages = "ReferencePages";

        /// <summary>
        /// The named key for the reference page type setting.
        /// </summary>
        private const string SettingReferencePageType = "ReferencePageType";

        /// <summary>
        /// Initializes a new instance of the <see cref="CommonSettings"/> class.
        /// </summary>
        public CommonSettings()
        {
            // ResetToDefaults is virtual, but the class is sealed, so calling it here always runs
            // this class's version. A fresh instance starts with every default. Clone relies on
            // this: its object initializer runs after this reset and overwrites every value.
            ResetToDefaults();
        }

        /// <summary>
        /// Explicitly read the settings from the given source.
        /// </summary>
        /// <param name="valueGetter">Object to help with retrieving settings.</param>
        public override void Read(IValueGetter valueGetter)
        {
            // The second argument of each GetValue call is the fallback when the key is not
            // stored. Each key and default pair here must match the one used in Save. If they
            // drift apart, a saved value is read back under a different key or replaced by a
            // different default.
            ProcessWithoutCompatibilityCheck = valueGetter.GetValue(SettingProcessWithoutCompatibilityCheck, DefaultProcessWithoutCompatibilityCheck);
            SkipAdvancedFontFormatting = valueGetter.GetValue(SettingSkipAdvancedFontFormatting, DefaultSkipAdvancedFontFormatting);
            DisplaySpecialCharactersAsText = valueGetter.GetValue(SettingDisplaySpecialCharactersAsText, DefaultDisplaySpecialCharactersAsText);
            SegmentTextAtForcedLineBreak = valueGetter.GetValue(SettingSegmentTextAtForcedLineBreak, DefaultSegmentTextAtForcedLineBreak);
            RemoveDiscretionaryHyphens = valueGetter.GetValue(SettingRemoveDiscretionaryHyphens, DefaultRemoveDiscretionaryHyphens);
            ExcludeIndexMarkers = valueGetter.GetValue(SettingExcludeIndexMarker, DefaultExcludeIndexMarker);
            ProcessVariables = valueGetter.GetValue(SettingProcessVariables, DefaultProcessVariables);
            // The stored key is "MasterPages", not the property name. Several other keys also
            // differ from their properties ("IndexLevelEntrySegment", "TextInsetContent",
            // "ProcessExternalXrefs", "ReferenceFormats", "ReferencePages"). Renaming any key
            // string orphans values already saved under the old name.
            ProcessMasterPages = valueGetter.GetValue(SettingMasterPages, DefaultProcessMasterPages);
            CreateSegmentForIndexEntryLevels = valueGetter.GetValue(SettingSegmentForIndexEntryLevel, DefaultSegmentForIndexEntryLevel);
            // Enums are stored by member name (format "g"), so renaming a VariableProcessType
            // member breaks settings saved under the old name. Enum.Parse throws ArgumentException
            // for a stored string that names no member. It also accepts a numeric string, even one
            // outside the defined members.
            VariableProcessType = (VariableProcessType)Enum.Parse(typeof(VariableProcessType), valueGetter.GetValue(SettingVariableProcessType, DefaultVariableProcessType.ToString("g")));
            ProcessFileInfo = valueGetter.GetValue(SettingProcessFileInfo, DefaultProcessFileInfo);
            ProcessAutoNumberDefinitions = valueGetter.GetValue(SettingProcessAutoNumberDefinitions, DefaultProcessAutoNumberDefinitions);
            ProcessElementDefinitions = valueGetter.GetValue(SettingProcessElementDefinitions, DefaultProcessElementDefinitions);
            ProcessTextInsetContent = valueGetter.GetValue(SettingTextInsetContent, DefaultProcessTextInsetContent);
            ProcessElementAttributeValues = valueGetter.GetValue(SettingProcessElementAttributeValues, DefaultProcessElementAttributeValues);
            ProcessHiddenConditionalText = valueGetter.GetValue(SettingProcessHiddenConditionalText, DefaultProcessHiddenConditionalText);
            ProcessExternalReferences = valueGetter.GetValue(SettingProcessExternalXrefs, DefaultProcessExternalRef);
            ProcessCrossRefFormat = valueGetter.GetValue(SettingProcessCrossRefFormat, DefaultProcessCrossRefFormat);
            ApplyTrackChanges = valueGetter.GetValue(SettingApplyTrackChanges, DefaultApplyTrackChanges);
            ProcessReferencePages = valueGetter.GetValue(SettingReferencePages, DefaultProcessReferencePages);
            // This is the same name-based round trip as VariableProcessType, so the same rule
            // applies to renaming ReferencePageType members.
            ReferencePageType = (ReferencePageType)Enum.Parse(typeof(ReferencePageType), valueGetter.GetValue(SettingReferencePageType, DefaultReferencePageType.ToString("g")));
        }

        /// <summary>
        /// Save your custom field data, retrieving them from the given source.
        /// </summary>
        /// <param name="valueProcessor">Object to help with the retrieval.</param>
        public override void Save(IValueProcessor valueProcessor)
        {
            // Every property must appear here, in Read, Clone, Equals and ResetToDefaults. A
            // property left out of one of them is silently lost on save, clone or comparison.
            valueProcessor.Process(SettingProcessWithoutCompatibilityCheck, ProcessWithoutCompatibilityCheck, DefaultProcessWithoutCompatibilityCheck);
            valueProcessor.Process(SettingSkipAdvancedFontFormatting, SkipAdvancedFontFormatting, DefaultSkipAdvancedFontFormatting);
            valueProcessor.Process(SettingDisplaySpecialCharactersAsText, DisplaySpecialCharactersAsText, DefaultDisplaySpecialCharactersAsText);
            valueProcessor.Process(SettingSegmentTextAtForcedLineBreak, SegmentTextAtForcedLineBreak, DefaultSegmentTextAtForcedLineBreak);
            valueProcessor.Process(SettingRemoveDiscretionaryHyphens, RemoveDiscretionaryHyphens, DefaultRemoveDiscretionaryHyphens);
            valueProcessor.Process(SettingExcludeIndexMarker, ExcludeIndexMarkers, DefaultExcludeIndexMarker);

            valueProcessor.Process(SettingProcessVariables, ProcessVariables, DefaultProcessVariables);
            valueProcessor.Process(SettingMasterPages, ProcessMasterPages, DefaultProcessMasterPages);
            valueProcessor.Process(SettingSegmentForIndexEntryLevel, CreateSegmentForIndexEntryLevels, DefaultSegmentForIndexEntryLevel);
            // The enum is written as its member name so Read can parse it back with Enum.Parse.
            // Both the value and the default are converted the same way so they stay comparable.
            valueProcessor.Process(SettingVariableProcessType, VariableProcessType.ToString("g"), DefaultVariableProcessType.ToString("g"));
            valueProcessor.Process(SettingProcessFileInfo, ProcessFileInfo, DefaultProcessFileInfo);
            valueProcessor.Process(SettingProcessAutoNumberDefinitions, ProcessAutoNumberDefinitions, DefaultProcessAutoNumberDefinitions);
            valueProcessor.Process(SettingProcessElementDefinitions, ProcessElementDefinitions, DefaultProcessElementDefinitions);
            valueProcessor.Process(SettingTextInsetContent, ProcessTextInsetContent, DefaultProcessTextInsetContent);
            valueProcessor.Process(SettingProcessElementAttributeValues, ProcessElementAttributeValues, DefaultProcessElementAttributeValues);
            valueProcessor.Process(SettingProcessHiddenConditionalText, ProcessHiddenConditionalText, DefaultProcessHiddenConditionalText);
            valueProcessor.Process(SettingProcessExternalXrefs, ProcessExternalReferences, DefaultProcessExternalRef);
            valueProcessor.Process(SettingProcessCrossRefFormat, ProcessCrossRefFormat, DefaultProcessCrossRefFormat);
            valueProcessor.Process(SettingApplyTrackChanges, ApplyTrackChanges, DefaultApplyTrackChanges);
            valueProcessor.Process(SettingReferencePages, ProcessReferencePages, DefaultProcessReferencePages);
            valueProcessor.Process(SettingReferencePageType, ReferencePageType.ToString("g"), DefaultReferencePageType.ToString("g"));
        }

        /// <summary>
        /// Create a deep clone of this class.
        /// </summary>
        /// <returns>The cloned settings object.</returns>
        public override object Clone()
        {
            // Every property is a bool or an enum, so copying each one gives a fully independent
            // copy. A reference-type property added later would need its own copy here.
            return new CommonSettings
            {
                ProcessWithoutCompatibilityCheck = ProcessWithoutCompatibilityCheck,
                SkipAdvancedFontFormatting = SkipAdvancedFontFormatting,
                DisplaySpecialCharactersAsText = DisplaySpecialCharactersAsText,
                SegmentTextAtForcedLineBreak = SegmentTextAtForcedLineBreak,
                RemoveDiscretionaryHyphens = RemoveDiscretionaryHyphens,
                ExcludeIndexMarkers = ExcludeIndexMarkers,
                ProcessVariables = ProcessVariables,
                ProcessMasterPages = ProcessMasterPages,
                VariableProcessType = VariableProcessType,
                CreateSegmentForIndexEntryLevels = CreateSegmentForIndexEntryLevels,
                ProcessFileInfo = ProcessFileInfo,
                ProcessAutoNumberDefinitions = ProcessAutoNumberDefinitions,
                ProcessElementDefinitions = ProcessElementDefinitions,
                ProcessTextInsetContent = ProcessTextInsetContent,
                ProcessElementAttributeValues = ProcessElementAttributeValues,
                ProcessHiddenConditionalText = ProcessHiddenConditionalText,
                ProcessExternalReferences = ProcessExternalReferences,
                ProcessCrossRefFormat = ProcessCrossRefFormat,
                ApplyTrackChanges = ApplyTrackChanges,
                ProcessReferencePages = ProcessReferencePages,
                ReferencePageType = ReferencePageType
            };
        }

        /// <summary>
        /// Determines if two settings classes are the same.
        /// </summary>
        /// <param name="other">The object to be compared with.</param>
        /// <returns>True/false based on the comparison result.</returns>
        public override bool Equals(ISettingsClass other)
        {
            // The pattern match fails for null and for any other settings type, so both return
            // false rather than throwing.
            if (!(other is CommonSettings otherCommonFormatFactory))
                return false;

            // This compares the same set of properties as Clone and Save. Two instances that
            // differ only in a property missing from this list would compare as equal.
            return ProcessWithoutCompatibilityCheck == otherCommonFormatFactory.ProcessWithoutCompatibilityCheck &&
                    SkipAdvancedFontFormatting == otherCommonFormatFactory.SkipAdvancedFontFormatting &&
                    DisplaySpecialCharactersAsText == otherCommonFormatFactory.DisplaySpecialCharactersAsText &&
                    SegmentTextAtForcedLineBreak == otherCommonFormatFactory.SegmentTextAtForcedLineBreak &&
                    RemoveDiscretionaryHyphens == otherCommonFormatFactory.RemoveDiscretionaryHyphens &&
                    ExcludeIndexMarkers == otherCommonFormatFactory.ExcludeIndexMarkers &&
                    ProcessVariables == otherCommonFormatFactory.ProcessVariables &&
                    ProcessMasterPages == otherCommonFormatFactory.ProcessMasterPages &&
                    VariableProcessType == otherCommonFormatFactory.VariableProcessType &&
                    CreateSegmentForIndexEntryLevels == otherCommonFormatFactory.CreateSegmentForIndexEntryLevels &&
                    ProcessFileInfo == otherCommonFormatFactory.ProcessFileInfo &&
                    ProcessAutoNumberDefinitions == otherCommonFormatFactory.ProcessAutoNumberDefinitions &&
                    ProcessElementDefinitions == otherCommonFormatFactory.ProcessElementDefinitions &&
                    ProcessTextInsetContent == otherCommonFormatFactory.ProcessTextInsetContent &&
                    ProcessElementAttributeValues == otherCommonFormatFactory.ProcessElementAttributeValues &&
                    ProcessHiddenConditionalText == otherCommonFormatFactory.ProcessHiddenConditionalText &&
                    ProcessExternalReferences == otherCommonFormatFactory.ProcessExternalReferences &&
                    ProcessCrossRefFormat == otherCommonFormatFactory.ProcessCrossRefFormat &&
                    ApplyTrackChanges == otherCommonFormatFactory.ApplyTrackChanges &&
                    ProcessReferencePages == otherCommonFormatFactory.ProcessReferencePages &&
                    ReferencePageType == otherCommonFormatFactory.ReferencePageType;
        }

        /// <summary>
        /// Reset all settings to the defaults.
        /// </summary>
        public override void ResetToDefaults()
        {
            // Values set here must match the defaults used in Read and Save. Otherwise a reset
            // instance and a freshly read, empty store would disagree.
            ProcessWithoutCompatibilityCheck = DefaultProcessWithoutCompatibilityCheck;
            SkipAdvancedFontFormatting = DefaultSkipAdvancedFontFormatting;
            DisplaySpecialCharactersAsText = DefaultDisplaySpecialCharactersAsText;
            SegmentTextAtForcedLineBreak = DefaultSegmentTextAtForcedLineBreak;
            RemoveDiscretionaryHyphens = DefaultRemoveDiscretionaryHyphens;
            ExcludeIndexMarkers = DefaultExcludeIndexMarker;
            ProcessVariables = DefaultProcessVariables;
            ProcessMasterPages = DefaultProcessMasterPages;
            VariableProcessType = DefaultVariableProcessType;
            CreateSegmentForIndexEntryLevels = DefaultSegmentForIndexEntryLevel;
            ProcessFileInfo = DefaultProcessFileInfo;
            ProcessAutoNumberDefinitions = DefaultProcessAutoNumberDefinitions;
            ProcessElementDefinitions = DefaultProcessElementDefinitions;
            ProcessTextInsetContent = DefaultProcessTextInsetContent;
            ProcessElementAttributeValues = DefaultProcessElementAttributeValues;
            ProcessHiddenConditionalText = DefaultProcessHiddenConditionalText;
            ProcessExternalReferences = DefaultProcessExternalRef;
            ProcessCrossRefFormat = DefaultProcessCrossRefFormat;
            ApplyTrackChanges = DefaultApplyTrackChanges;
            ProcessReferencePages = DefaultProcessReferencePages;
            ReferencePageType = DefaultReferencePageType;
        }
    }
}
