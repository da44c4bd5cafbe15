/*
 * Holds the one Photoshop filter setting and handles its read, save, reset, clone and comparison
 * through the framework's settings base class.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;

namespace Garletor.FileTypeSupport.Filters.Photoshop.Settings
{
    /// <summary>
    /// The Photoshop settings: whether text layers that are hidden (themselves or by a hidden group) are translated.
    /// </summary>
    public sealed class CommonSettings : AbstractSettingsClass
    {
        /// <summary>
        /// The key under which the flag is read and saved in a settings bundle.
        /// </summary>
        public const string SettingExtractHiddenLayers = "ExtractHiddenLayers";
        public const bool DefaultExtractHiddenLayers = false;

        public override string SettingName => "PhotoshopCommonSettings";

        public bool ExtractHiddenLayers { get; set; }

        public CommonSettings()
        {
            ResetToDefaults();
        }

        public override void Read(IValueGetter valueGetter)
        {
            // A bundle that lacks the key yields the default, false.
            ExtractHiddenLayers = valueGetter.GetValue(SettingExtractHiddenLayers, DefaultExtractHiddenLayers);
        }

        public override void Save(IValueProcessor valueProcessor)
        {
            // The default is passed along with the value to the value processor.
            valueProcessor.Process(SettingExtractHiddenLayers, ExtractHiddenLayers, DefaultExtractHiddenLayers);
        }

        public override void ResetToDefaults()
        {
            ExtractHiddenLayers = DefaultExtractHiddenLayers;
        }

        /// <summary>
        /// Clone and Equals cover only the one flag, so any property added to this class has to be
        /// added to both.
        /// </summary>
        public override object Clone() => new CommonSettings { ExtractHiddenLayers = ExtractHiddenLayers };

        public override bool Equals(ISettingsClass other) => other is CommonSettings settings && ExtractHiddenLayers == settings.ExtractHiddenLayers;
    }
}
