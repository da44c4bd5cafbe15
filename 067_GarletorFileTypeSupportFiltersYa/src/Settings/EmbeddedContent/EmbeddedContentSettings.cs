/*
 * Stores the embedded content options: four switches, a file type id for literal and folded
 * scalars, and a list of EmbeddedProcessorRule entries. The constructor and ResetToDefaults apply
 * the default constants, and Read and Save move each property through the settings store under its
 * key constant. Clone gives a deep copy and Equals a value comparison.
 * GetEmbeddedContentProcessorIds derives from the current switches which file type ids are in use.
 */
using System.Collections.Generic;
using System.Linq;

using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Yaml.Settings.EmbeddedContent
{
    public sealed class EmbeddedContentSettings : AbstractSettingsClass
    {
        /// <summary>
        /// Key names in the settings store; Read and Save must use the same constant for a
        /// property, or a saved value is no longer found under its key.
        /// </summary>
        private const string SettingEnableEmbeddedContentProcessing = "EnableEmbeddedContentProcessing";
        private const string SettingProcessLiteralAndFoldedScalars = "ProcessLiteralAndFoldedScalars";
        private const string SettingUseParserRules = "UseParserRules";
        private const string SettingUseRegexEmbeddedProcessor = "UseRegexEmbeddedProcessor";
        private const string SettingFileTypeIdForLiteralAndFoldedScalars = "FileTypeIdForLiteralAndFoldedScalars";
        private const string SettingEmbeddedProcessorRules = "EmbeddedProcessorRules";

        /// <summary>
        /// Public defaults, used alike by ResetToDefaults, by Read as the fallback for GetValue,
        /// and by Save as the comparison value.
        /// </summary>
        public const bool DefaultEnableEmbeddedContentProcessing = false;
        public const bool DefaultProcessLiteralAndFoldedScalars = true;
        public const bool DefaultUseParserRules = false;
        public const bool DefaultUseRegexEmbeddedProcessor = false;

        public const string DefaultFileTypeIdForLiteralAndFoldedScalars = "";

        public override string SettingName => "EmbeddedContentSettings";

        public bool EnableEmbeddedContentProcessing { get; set; }

        public bool ProcessLiteralAndFoldedScalars { get; set; }

        public bool UseParserRules { get; set; }

        public bool UseRegexEmbeddedProcessor { get; set; }

        public string FileTypeIdForLiteralAndFoldedScalars { get; set; }

        public List<EmbeddedProcessorRule> EmbeddedProcessorRules { get; set; }

        /// <summary>
        /// Every new instance starts from the defaults, so EmbeddedProcessorRules is an empty list
        /// rather than null.
        /// </summary>
        public EmbeddedContentSettings() => ResetToDefaults();

        public override void ResetToDefaults()
        {
            EnableEmbeddedContentProcessing = DefaultEnableEmbeddedContentProcessing;
            ProcessLiteralAndFoldedScalars = DefaultProcessLiteralAndFoldedScalars;
            UseParserRules = DefaultUseParserRules;
            UseRegexEmbeddedProcessor = DefaultUseRegexEmbeddedProcessor;
            FileTypeIdForLiteralAndFoldedScalars = DefaultFileTypeIdForLiteralAndFoldedScalars;
            // Assigning a fresh list, instead of clearing the old one, leaves any list already
            // held by a caller or a clone untouched.
            EmbeddedProcessorRules = new List<EmbeddedProcessorRule>();
        }

        public override void Read(IValueGetter valueGetter)
        {
            EnableEmbeddedContentProcessing = valueGetter.GetValue(SettingEnableEmbeddedContentProcessing,
                DefaultEnableEmbeddedContentProcessing);
            ProcessLiteralAndFoldedScalars = valueGetter.GetValue(SettingProcessLiteralAndFoldedScalars,
                DefaultProcessLiteralAndFoldedScalars);
            UseParserRules = valueGetter.GetValue(SettingUseParserRules, DefaultUseParserRules);
            UseRegexEmbeddedProcessor = valueGetter.GetValue(SettingUseRegexEmbeddedProcessor,
                DefaultUseRegexEmbeddedProcessor);

            FileTypeIdForLiteralAndFoldedScalars = valueGetter.GetValue(SettingFileTypeIdForLiteralAndFoldedScalars,
                DefaultFileTypeIdForLiteralAndFoldedScalars);

            EmbeddedProcessorRules =
                valueGetter.GetCompositeList(SettingEmbeddedProcessorRules, new List<EmbeddedProcessorRule>());
        }

        public override void Save(IValueProcessor valueProcessor)
        {
            valueProcessor.Process(SettingEnableEmbeddedContentProcessing, EnableEmbeddedContentProcessing,
                DefaultEnableEmbeddedContentProcessing);
            valueProcessor.Process(SettingProcessLiteralAndFoldedScalars, ProcessLiteralAndFoldedScalars,
                DefaultProcessLiteralAndFoldedScalars);
            valueProcessor.Process(SettingUseParserRules, UseParserRules, DefaultUseParserRules);
            valueProcessor.Process(SettingUseRegexEmbeddedProcessor, UseRegexEmbeddedProcessor,
                DefaultUseRegexEmbeddedProcessor);

            valueProcessor.Process(SettingFileTypeIdForLiteralAndFoldedScalars,
                FileTypeIdForLiteralAndFoldedScalars, DefaultFileTypeIdForLiteralAndFoldedScalars);

            valueProcessor.Process(SettingEmbeddedProcessorRules, EmbeddedProcessorRules,
                new List<EmbeddedProcessorRule>());
        }

        /// <summary>
        /// Deep copy: the list and each rule are new objects, so editing the clone's rules leaves
        /// this instance unchanged, and the shared strings are immutable.
        /// </summary>
        public override object Clone() =>
            new EmbeddedContentSettings
            {
                EnableEmbeddedContentProcessing = EnableEmbeddedContentProcessing,
                ProcessLiteralAndFoldedScalars = ProcessLiteralAndFoldedScalars,
                UseParserRules = UseParserRules,
                UseRegexEmbeddedProcessor = UseRegexEmbeddedProcessor,

                FileTypeIdForLiteralAndFoldedScalars = FileTypeIdForLiteralAndFoldedScalars,

                EmbeddedProcessorRules =
                    new List<EmbeddedProcessorRule>(EmbeddedProcessorRules.Select(x => (EmbeddedProcessorRule) x.Clone()))
            };

        /// <summary>
        /// Rules are compared pairwise and in order, so the same rules in a different order count
        /// as unequal. The Count check is required because Zip stops at the shorter list: comparing
        /// [A] with [A, B] zips to a single true result and would otherwise pass.
        /// </summary>
        public override bool Equals(ISettingsClass other)
        {
            EmbeddedContentSettings otherTyped = other as EmbeddedContentSettings;

            return otherTyped != null &&
                   otherTyped.EnableEmbeddedContentProcessing == EnableEmbeddedContentProcessing &&
                   otherTyped.ProcessLiteralAndFoldedScalars == ProcessLiteralAndFoldedScalars &&
                   otherTyped.UseParserRules == UseParserRules &&
                   otherTyped.UseRegexEmbeddedProcessor == UseRegexEmbeddedProcessor &&
                   otherTyped.FileTypeIdForLiteralAndFoldedScalars == FileTypeIdForLiteralAndFoldedScalars &&
                   otherTyped.EmbeddedProcessorRules.Count == EmbeddedProcessorRules.Count &&
                   otherTyped.EmbeddedProcessorRules.Zip(EmbeddedProcessorRules,
                       (x, y) => x.Equals(y)).All(e => e);
        }

        /// <summary>
        /// Declares that this class supplies ids through GetEmbeddedContentProcessorIds below.
        /// </summary>
        protected override bool HasEmbeddedContentProcessorIds => true;

        /// <summary>
        /// Lazily yields nothing while EnableEmbeddedContentProcessing is false. Otherwise it
        /// yields the literal and folded id first when ProcessLiteralAndFoldedScalars is set, then
        /// each rule's FileTypeId in list order. Values are yielded as stored, with no duplicates
        /// removed. For example, literal id X with rules for A and A gives X, A, A. UseParserRules
        /// and UseRegexEmbeddedProcessor do not affect the result.
        /// </summary>
        protected override IEnumerable<string> GetEmbeddedContentProcessorIds()
        {
            if (!EnableEmbeddedContentProcessing)
            {
                yield break;
            }

            if (ProcessLiteralAndFoldedScalars)
            {
                yield return FileTypeIdForLiteralAndFoldedScalars;
            }

            foreach (string fileTypeId in EmbeddedProcessorRules.Select(x => x.FileTypeId))
            {
                yield return fileTypeId;
            }
        }
    }
}
