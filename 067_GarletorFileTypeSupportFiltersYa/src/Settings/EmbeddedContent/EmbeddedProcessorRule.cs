/*
 * Stores one embedded processor rule as two strings, ParserRule and FileTypeId, for the rule list
 * kept by EmbeddedContentSettings, and reads, saves, clones and compares it. No constructor
 * applies the defaults, so a new instance holds null in both properties until ResetToDefaults or
 * Read runs.
 */
using System;

using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;

namespace Garletor.FileTypeSupport.Filters.Yaml.Settings.EmbeddedContent
{
    public sealed class EmbeddedProcessorRule : ISettingsClass, ICloneable, IEquatable<ISettingsClass>
    {
        private const string SettingParserRule = "ParserRule";
        private const string SettingFileTypeId = "FileTypeId";

        private const string DefaultParserRule = "";
        private const string DefaultFileTypeId = "";

        public string ParserRule { get; set; }

        public string FileTypeId { get; set; }

        public void ResetToDefaults()
        {
            ParserRule = DefaultParserRule;
            FileTypeId = DefaultFileTypeId;
        }

        public void Read(IValueGetter valueGetter)
        {
            ParserRule = valueGetter.GetValue(SettingParserRule, DefaultParserRule);
            FileTypeId = valueGetter.GetValue(SettingFileTypeId, DefaultFileTypeId);
        }

        public void Save(IValueProcessor valueProcessor)
        {
            valueProcessor.Process(SettingParserRule, ParserRule, DefaultParserRule);
            valueProcessor.Process(SettingFileTypeId, FileTypeId, DefaultFileTypeId);
        }

        /// <summary>
        /// Strings are immutable, so this copy is fully independent of the original.
        /// </summary>
        public object Clone() => new EmbeddedProcessorRule {ParserRule = ParserRule, FileTypeId = FileTypeId};

        /// <summary>
        /// Both strings are compared ordinally; null or any other settings type is unequal.
        /// </summary>
        public bool Equals(ISettingsClass other)
        {
            EmbeddedProcessorRule otherTyped = other as EmbeddedProcessorRule;

            return otherTyped != null &&
                   otherTyped.ParserRule == ParserRule &&
                   otherTyped.FileTypeId == FileTypeId;
        }
    }
}
