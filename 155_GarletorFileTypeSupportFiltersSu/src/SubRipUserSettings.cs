/*
 * Holds the two SubRip line options the settings page edits and moves them to and from the
 * settings store. The constructor and ResetToDefaults set the defaults, Read takes each stored
 * value or its default, Save passes each value along with its default to the value processor, and
 * Clone and Equals copy and compare just these two values.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;

namespace Garletor.FileTypeSupport.Filters.SubRip.WinUI
{
    /// <summary>
    /// The SubRip line settings the settings page edits: whether the lines of a subtitle are
    /// joined and wrapped again, and after how many characters.
    /// </summary>
    public class SubRipUserSettings : AbstractSettingsClass
    {
        private const string SettingProcessLineBreaks = "ProcessLineBreaks";
        private const string SettingLineLength = "LineLength";

        // The defaults are those the page's controls start with.
        private const bool DefaultProcessLineBreaks = true;
        private const int DefaultLineLength = 50;

        public SubRipUserSettings()
        {
            // A new object starts on the defaults, so it holds usable values before any Read.
            ResetToDefaults();
        }

        public override string SettingName => "SubRipUserSettings";

        public bool ProcessLineBreaks { get; set; }

        public int LineLength { get; set; }

        public override void Read(IValueGetter valueGetter)
        {
            ProcessLineBreaks = valueGetter.GetValue(SettingProcessLineBreaks, DefaultProcessLineBreaks);
            // A key missing from the store gives its default, so settings saved without one still
            // read fully.
            LineLength = valueGetter.GetValue(SettingLineLength, DefaultLineLength);
        }

        public override void Save(IValueProcessor valueProcessor)
        {
            valueProcessor.Process(SettingProcessLineBreaks, ProcessLineBreaks, DefaultProcessLineBreaks);
            valueProcessor.Process(SettingLineLength, LineLength, DefaultLineLength);
        }

        public override void ResetToDefaults()
        {
            ProcessLineBreaks = DefaultProcessLineBreaks;
            LineLength = DefaultLineLength;
        }

        public override object Clone()
        {
            return new SubRipUserSettings { ProcessLineBreaks = ProcessLineBreaks, LineLength = LineLength };
        }

        public override bool Equals(ISettingsClass other)
        {
            // Only the two values count, so a clone equals its source until either one is changed.
            return other is SubRipUserSettings settings &&
                   ProcessLineBreaks == settings.ProcessLineBreaks &&
                   LineLength == settings.LineLength;
        }
    }
}
