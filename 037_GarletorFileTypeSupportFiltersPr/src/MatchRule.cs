using System;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Processors
{
    /// <summary>
    /// A rule of the embedded content processor: text that its regular expressions match becomes a tag. A placeholder
    /// rule makes a placeholder of each match; a tag pair rule makes a tag pair of a start match and the next end match
    /// after it, around the text between (locked when it is not translatable); a content rule makes a placeholder that
    /// counts as the text it stands for.
    /// </summary>
    public class MatchRule : AbstractSettingsClass
    {
        public enum TagTypeOption
        {
            Placeholder,
            TagPair,
            Content
        }

        private const string SettingTagType = "TagType";
        private const string SettingStartTagRegex = "StartTagRegex";
        private const string SettingEndTagRegex = "EndTagRegex";
        private const string SettingIgnoreCase = "IgnoreCase";
        private const string SettingContentTranslatable = "ContentTranslatable";
        private const string SettingCanHide = "CanHide";
        private const string SettingIsSoftBreak = "IsSoftBreak";
        private const string SettingIsWordStop = "IsWordStop";
        private const string SettingTextEquivalent = "TextEquivalent";
        private const string SettingSegmentationHint = "SegmentationHint";

        private const TagTypeOption DefaultTagType = TagTypeOption.Placeholder;
        private const bool DefaultIgnoreCase = false;
        private const bool DefaultContentTranslatable = true;
        private const bool DefaultCanHide = false;
        private const bool DefaultIsSoftBreak = false;
        private const bool DefaultIsWordStop = false;
        private const SegmentationHint DefaultSegmentationHint = SegmentationHint.MayExclude;

        public MatchRule()
        {
            ResetToDefaults();
        }

        public override string SettingName => "MatchRule";

        public TagTypeOption TagType { get; set; }

        /// <summary>
        /// The expression of placeholders and content, and of the start tags of tag pairs.
        /// </summary>
        public string StartTagRegexValue { get; set; }

        /// <summary>
        /// The expression of the end tags of tag pairs.
        /// </summary>
        public string EndTagRegexValue { get; set; }

        public bool IgnoreCase { get; set; }

        /// <summary>
        /// Whether the text inside a tag pair is translated.
        /// </summary>
        public bool ContentTranslatable { get; set; }

        public bool CanHide { get; set; }

        public bool IsSoftBreak { get; set; }

        public bool IsWordStop { get; set; }

        public string TextEquivalent { get; set; }

        public SegmentationHint SegmentationHint { get; set; }

        /// <summary>
        /// The start (or placeholder) expression, or null when it is empty.
        /// </summary>
        public Regex BuildStartTagRegex() => BuildRegex(StartTagRegexValue);

        /// <summary>
        /// The end expression, or null when it is empty.
        /// </summary>
        public Regex BuildEndTagRegex() => BuildRegex(EndTagRegexValue);

        private Regex BuildRegex(string pattern)
        {
            if (string.IsNullOrEmpty(pattern))
            {
                return null;
            }
            var options = RegexOptions.CultureInvariant | (IgnoreCase ? RegexOptions.IgnoreCase : RegexOptions.None);
            return new Regex(pattern, options, TimeSpan.FromSeconds(10));
        }

        public override void ResetToDefaults()
        {
            TagType = DefaultTagType;
            StartTagRegexValue = string.Empty;
            EndTagRegexValue = string.Empty;
            IgnoreCase = DefaultIgnoreCase;
            ContentTranslatable = DefaultContentTranslatable;
            CanHide = DefaultCanHide;
            IsSoftBreak = DefaultIsSoftBreak;
            IsWordStop = DefaultIsWordStop;
            TextEquivalent = string.Empty;
            SegmentationHint = DefaultSegmentationHint;
        }

        public override void Read(IValueGetter valueGetter)
        {
            TagType = valueGetter.GetValue(SettingTagType, DefaultTagType);
            StartTagRegexValue = valueGetter.GetValue(SettingStartTagRegex, string.Empty);
            EndTagRegexValue = valueGetter.GetValue(SettingEndTagRegex, string.Empty);
            IgnoreCase = valueGetter.GetValue(SettingIgnoreCase, DefaultIgnoreCase);
            ContentTranslatable = valueGetter.GetValue(SettingContentTranslatable, DefaultContentTranslatable);
            CanHide = valueGetter.GetValue(SettingCanHide, DefaultCanHide);
            IsSoftBreak = valueGetter.GetValue(SettingIsSoftBreak, DefaultIsSoftBreak);
            IsWordStop = valueGetter.GetValue(SettingIsWordStop, DefaultIsWordStop);
            TextEquivalent = valueGetter.GetValue(SettingTextEquivalent, string.Empty);
            SegmentationHint = valueGetter.GetValue(SettingSegmentationHint, DefaultSegmentationHint);
        }

        public override void Save(IValueProcessor valueProcessor)
        {
            valueProcessor.Process(SettingTagType, TagType, DefaultTagType);
            valueProcessor.Process(SettingStartTagRegex, StartTagRegexValue, string.Empty);
            valueProcessor.Process(SettingEndTagRegex, EndTagRegexValue, string.Empty);
            valueProcessor.Process(SettingIgnoreCase, IgnoreCase, DefaultIgnoreCase);
            valueProcessor.Process(SettingContentTranslatable, ContentTranslatable, DefaultContentTranslatable);
            valueProcessor.Process(SettingCanHide, CanHide, DefaultCanHide);
            valueProcessor.Process(SettingIsSoftBreak, IsSoftBreak, DefaultIsSoftBreak);
            valueProcessor.Process(SettingIsWordStop, IsWordStop, DefaultIsWordStop);
            valueProcessor.Process(SettingTextEquivalent, TextEquivalent, string.Empty);
            valueProcessor.Process(SettingSegmentationHint, SegmentationHint, DefaultSegmentationHint);
        }

        public override object Clone() => MemberwiseClone();

        public override bool Equals(ISettingsClass other)
        {
            return other is MatchRule rule
                && rule.TagType == TagType
                && rule.StartTagRegexValue == StartTagRegexValue
                && rule.EndTagRegexValue == EndTagRegexValue
                && rule.IgnoreCase == IgnoreCase
                && rule.ContentTranslatable == ContentTranslatable
                && rule.CanHide == CanHide
                && rule.IsSoftBreak == IsSoftBreak
                && rule.IsWordStop == IsWordStop
                && rule.TextEquivalent == TextEquivalent
                && rule.SegmentationHint == SegmentationHint;
        }
    }
}
