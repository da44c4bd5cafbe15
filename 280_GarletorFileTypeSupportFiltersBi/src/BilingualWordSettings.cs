/*
 * Holds one flag, whether footnote and endnote segments are read. It defaults to true and is
 * stored under one key in the settings bundle.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;

namespace Garletor.FileTypeSupport.Filters.BilingualWorkbench
{
    /// <summary>
    /// The settings of the bilingual workbench file type: whether the segments of footnotes and endnotes are read.
    /// </summary>
    public class BilingualWordSettings : AbstractSettingsClass
    {
        private const string SettingProcessNotes = "ProcessFootnotesAndEndnotes";

        public BilingualWordSettings()
        {
            // A new instance therefore starts with the flag set to true.
            ResetToDefaults();
        }

        public override string SettingName => "BilingualWordSettings";

        public bool ProcessFootnotesAndEndnotes { get; set; }

        public override void ResetToDefaults()
        {
            ProcessFootnotesAndEndnotes = true;
        }

        public override void Read(IValueGetter valueGetter)
        {
            // A bundle without the key gives true, the same as the default.
            ProcessFootnotesAndEndnotes = valueGetter.GetValue(SettingProcessNotes, true);
        }

        public override void Save(IValueProcessor valueProcessor)
        {
            valueProcessor.Process(SettingProcessNotes, ProcessFootnotesAndEndnotes, true);
        }

        public override object Clone()
        {
            // The only state is one bool, so the shallow copy is fully independent.
            return MemberwiseClone();
        }

        public override bool Equals(ISettingsClass other)
        {
            // Null or another settings type is unequal; otherwise only the flag is compared.
            return other is BilingualWordSettings settings && settings.ProcessFootnotesAndEndnotes == ProcessFootnotesAndEndnotes;
        }
    }
}
