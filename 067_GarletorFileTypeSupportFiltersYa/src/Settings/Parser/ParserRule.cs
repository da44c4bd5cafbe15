/*
 * Stores one parser rule as three strings, Path, ContextInformation and SidSiblingName, for the
 * Rules list of ParserSettings. It moves them to and from the settings store under the key
 * constants, with clone and value comparison as well. The constructor applies the defaults, so a
 * new rule never holds null.
 */
using System;

using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;

namespace Garletor.FileTypeSupport.Filters.Yaml.Settings.Parser
{
    public sealed class ParserRule : ISettingsClass, ICloneable, IEquatable<ISettingsClass>
    {
        private const string SettingPath = "Path";
        private const string SettingContextInformation = "ContextInformation";
        private const string SettingSidSiblingName = "SidSiblingName";

        private const string DefaultPath = "";
        private const string DefaultContextInformation = "";
        private const string DefaultSidSiblingName = "";

        public string Path { get; set; }

        public string ContextInformation { get; set; }

        public string SidSiblingName { get; set; }

        public ParserRule() => ResetToDefaults();

        public void ResetToDefaults()
        {
            Path = DefaultPath;
            ContextInformation = DefaultContextInformation;
            SidSiblingName = DefaultSidSiblingName;
        }

        public void Read(IValueGetter valueGetter)
        {
            Path = valueGetter.GetValue(SettingPath, DefaultPath);
            ContextInformation = valueGetter.GetValue(SettingContextInformation, DefaultContextInformation);
            SidSiblingName = valueGetter.GetValue(SettingSidSiblingName, DefaultSidSiblingName);
        }

        public void Save(IValueProcessor valueProcessor)
        {
            valueProcessor.Process(SettingPath, Path, DefaultPath);
            valueProcessor.Process(SettingContextInformation, ContextInformation, DefaultContextInformation);
            valueProcessor.Process(SettingSidSiblingName, SidSiblingName, DefaultSidSiblingName);
        }

        /// <summary>
        /// Copying the three immutable strings gives a rule that shares no mutable state with this
        /// one.
        /// </summary>
        public object Clone() =>
            new ParserRule {Path = Path, ContextInformation = ContextInformation, SidSiblingName = SidSiblingName};

        /// <summary>
        /// Returns true at once when both references are the same object. Otherwise all three
        /// strings are compared ordinally, and null or any other settings type is unequal.
        /// </summary>
        public bool Equals(ISettingsClass other)
        {
            if (ReferenceEquals(this, other)) return true;

            ParserRule otherTyped = other as ParserRule;

            return otherTyped != null &&
                   otherTyped.Path == Path &&
                   otherTyped.ContextInformation == ContextInformation &&
                   otherTyped.SidSiblingName == SidSiblingName;
        }
    }
}
