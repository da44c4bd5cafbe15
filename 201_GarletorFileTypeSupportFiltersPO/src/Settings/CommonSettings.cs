/*
 * Holds the filter's one common setting, whether untranslated sections are segmented, which
 * defaults to true; the constructor resets to that default, and reading, saving, cloning and
 * equality all cover just this flag.
 */
using System;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;

namespace Garletor.FileTypeSupport.Filters.PO.Settings
{
    public class CommonSettings : AbstractSettingsClass
    {
        private const string SegmentUntranslatedSectionsSettingName = "SegmentUntranslatedSections";
        private const bool DefaultSegmentUntranslatedSections = true;

        public override string SettingName
        {
            get { return "CommonSettings"; }
        }

        public bool SegmentUntranslatedSections { get; set; }

        public CommonSettings()
        {
            ResetToDefaults();
        }

        public override void Read(IValueGetter valueGetter)
        {
            SegmentUntranslatedSections = valueGetter.GetValue(SegmentUntranslatedSectionsSettingName, DefaultSegmentUntranslatedSections);
        }

        public override void Save(IValueProcessor valueProcessor)
        {
            valueProcessor.Process(SegmentUntranslatedSectionsSettingName, SegmentUntranslatedSections, DefaultSegmentUntranslatedSections);
        }

        public override object Clone()
        {
            // The copy is fully independent because the only state is a bool.
            return new CommonSettings { SegmentUntranslatedSections = SegmentUntranslatedSections};
        }

        public override bool Equals(ISettingsClass other)
        {
            var othersetting = other as CommonSettings;
            // Returns false for null or for any object that is not CommonSettings, and otherwise
            // compares only the flag.
            return othersetting != null && othersetting.SegmentUntranslatedSections.Equals(SegmentUntranslatedSections);
        }

        public override void ResetToDefaults()
        {
            SegmentUntranslatedSections = DefaultSegmentUntranslatedSections;
        }
    }
}
