/*
 * Stores the YAML parser options: an extraction mode, a list of ParserRule entries and three
 * switches for extracting boolean, numeric and null values. Construction and ResetToDefaults apply
 * the defaults, and Read and Save move each property through the settings store by key. Clone
 * deep-copies the rule list, and Equals compares all values and the rules in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;

namespace Garletor.FileTypeSupport.Filters.Yaml.Settings.Parser
{
    public sealed class ParserSettings : AbstractSettingsClass
    {
        private const string SettingExtractionMode = "ExtractionMode";
        private const string SettingRules = "Rules";
        private const string SettingExtractBooleanValues = "ExtractBooleanValues";
        private const string SettingExtractNumericValues = "ExtractNumericValues";
        private const string SettingExtractNullValues = "ExtractNullValues";

        /// <summary>
        /// Read and Save spell this default as ExtractAll.ToString("g") rather than using this
        /// constant; both give the same value.
        /// </summary>
        private const ParserExtractionMode DefaultExtractionMode = ParserExtractionMode.ExtractAll;
        private const bool DefaultExtractBooleanValues = false;
        private const bool DefaultExtractNumericValues = false;
        private const bool DefaultExtractNullValues = false;

        public override string SettingName => "ParserSettings";

        public ParserExtractionMode ExtractionMode { get; set; }

        public List<ParserRule> Rules { get; set; }

        public bool ExtractBooleanValues { get; set; }

        public bool ExtractNumericValues { get; set; }

        public bool ExtractNullValues { get; set; }

        public ParserSettings() => ResetToDefaults();

        public override void ResetToDefaults()
        {
            ExtractionMode = DefaultExtractionMode;
            // Assigning a new list on each reset leaves lists held elsewhere untouched.
            Rules = new List<ParserRule>();
            ExtractBooleanValues = DefaultExtractBooleanValues;
            ExtractNumericValues = DefaultExtractNumericValues;
            ExtractNullValues = DefaultExtractNullValues;
        }

        public override void Read(IValueGetter valueGetter)
        {
            // The mode is stored as its enum name and parsed back with Enum.Parse, which here is
            // case-sensitive and throws ArgumentException for text that is neither a member name
            // nor a number.
            ExtractionMode = (ParserExtractionMode)
                Enum.Parse(typeof (ParserExtractionMode),
                    valueGetter.GetValue(SettingExtractionMode, ParserExtractionMode.ExtractAll.ToString("g")));

            Rules = valueGetter.GetCompositeList(SettingRules, new List<ParserRule>());

            ExtractBooleanValues = valueGetter.GetValue(SettingExtractBooleanValues, DefaultExtractBooleanValues);
            ExtractNumericValues = valueGetter.GetValue(SettingExtractNumericValues, DefaultExtractNumericValues);
            ExtractNullValues = valueGetter.GetValue(SettingExtractNullValues, DefaultExtractNullValues);
        }

        public override void Save(IValueProcessor valueProcessor)
        {
            // ToString("g") writes the member name, for example ExtractAll, which is the form Read
            // parses back.
            valueProcessor.Process(SettingExtractionMode, ExtractionMode.ToString("g"),
                ParserExtractionMode.ExtractAll.ToString("g"));
            valueProcessor.Process(SettingRules, Rules, new List<ParserRule>());
            valueProcessor.Process(SettingExtractBooleanValues, ExtractBooleanValues, DefaultExtractBooleanValues);
            valueProcessor.Process(SettingExtractNumericValues, ExtractNumericValues, DefaultExtractNumericValues);
            valueProcessor.Process(SettingExtractNullValues, ExtractNullValues, DefaultExtractNullValues);
        }

        /// <summary>
        /// Each rule is cloned into a new list, so editing the copy's rules does not affect this
        /// instance.
        /// </summary>
        public override object Clone() =>
            new ParserSettings
            {
                ExtractionMode = ExtractionMode,
                Rules = new List<ParserRule>(Rules.Select(x => (ParserRule) x.Clone())),
                ExtractBooleanValues = ExtractBooleanValues,
                ExtractNumericValues = ExtractNumericValues,
                ExtractNullValues = ExtractNullValues
            };

        /// <summary>
        /// The Count check is needed because Zip stops at the shorter list; without it a shorter
        /// list whose rules all match would count as equal.
        /// </summary>
        public override bool Equals(ISettingsClass other)
        {
            if (ReferenceEquals(this, other)) return true;

            ParserSettings otherTyped = other as ParserSettings;

            return otherTyped != null &&
                   otherTyped.ExtractionMode == ExtractionMode &&
                   otherTyped.Rules.Count == Rules.Count &&
                   otherTyped.Rules.Zip(Rules, (x, y) => x.Equals(y)).All(e => e) &&
                   otherTyped.ExtractBooleanValues == ExtractBooleanValues &&
                   otherTyped.ExtractNumericValues == ExtractNumericValues &&
                   otherTyped.ExtractNullValues == ExtractNullValues;
        }
    }
}
