using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Settings
{
    /// <summary>
    /// The .NET libraries settings: the hot key placeholders of the parsers and the culture, folder and signing key
    /// of the satellite the writer makes.
    /// </summary>
    public sealed class CommonSettings : AbstractSettingsClass
    {
        public const string SettingConvertHotKeyCharacterToPlaceholder = "ConvertHotKeyCharacterToPlaceholder";
        public const string SettingUseNeutralCultures = "UseNeutralCultures";
        public const string SettingPlaceDllInCultureFolder = "PlaceDllInCultureFolder";
        public const string SettingSigningKey = "SigningKey";

        public const bool DefaultConvertHotKeyCharacterToPlaceholder = true;
        public const bool DefaultUseNeutralCultures = false;
        public const bool DefaultPlaceDllInCultureFolder = false;
        public const string DefaultSigningKey = "";

        public override string SettingName => "CommonSettings";

        /// <summary>
        /// The hot key character ('&amp;' in Windows Forms, '_' in WPF) becomes a placeholder instead of text.
        /// </summary>
        public bool ConvertHotKeyCharacterToPlaceholder { get; set; }

        /// <summary>
        /// The satellite is named after the two-letter language instead of the full culture.
        /// </summary>
        public bool UseNeutralCultures { get; set; }

        /// <summary>
        /// The satellite goes into a folder named after its culture, beside the output path.
        /// </summary>
        public bool PlaceDllInCultureFolder { get; set; }

        /// <summary>
        /// The path of the key file that signs the satellite.
        /// </summary>
        public string SigningKey { get; set; }

        public CommonSettings()
        {
            ResetToDefaults();
        }

        public override void Read(IValueGetter valueGetter)
        {
            ConvertHotKeyCharacterToPlaceholder = valueGetter.GetValue(SettingConvertHotKeyCharacterToPlaceholder, DefaultConvertHotKeyCharacterToPlaceholder);
            UseNeutralCultures = valueGetter.GetValue(SettingUseNeutralCultures, DefaultUseNeutralCultures);
            PlaceDllInCultureFolder = valueGetter.GetValue(SettingPlaceDllInCultureFolder, DefaultPlaceDllInCultureFolder);
            SigningKey = valueGetter.GetValue(SettingSigningKey, DefaultSigningKey);
        }

        public override void Save(IValueProcessor valueProcessor)
        {
            valueProcessor.Process(SettingConvertHotKeyCharacterToPlaceholder, ConvertHotKeyCharacterToPlaceholder, DefaultConvertHotKeyCharacterToPlaceholder);
            valueProcessor.Process(SettingUseNeutralCultures, UseNeutralCultures, DefaultUseNeutralCultures);
            valueProcessor.Process(SettingPlaceDllInCultureFolder, PlaceDllInCultureFolder, DefaultPlaceDllInCultureFolder);
            valueProcessor.Process(SettingSigningKey, SigningKey, DefaultSigningKey);
        }

        public override void ResetToDefaults()
        {
            ConvertHotKeyCharacterToPlaceholder = DefaultConvertHotKeyCharacterToPlaceholder;
            UseNeutralCultures = DefaultUseNeutralCultures;
            PlaceDllInCultureFolder = DefaultPlaceDllInCultureFolder;
            SigningKey = DefaultSigningKey;
        }

        public override object Clone()
        {
            return new CommonSettings
            {
                ConvertHotKeyCharacterToPlaceholder = ConvertHotKeyCharacterToPlaceholder,
                UseNeutralCultures = UseNeutralCultures,
                PlaceDllInCultureFolder = PlaceDllInCultureFolder,
                SigningKey = SigningKey
            };
        }

        public override bool Equals(ISettingsClass other)
        {
            return other is CommonSettings settings &&
                   ConvertHotKeyCharacterToPlaceholder == settings.ConvertHotKeyCharacterToPlaceholder &&
                   UseNeutralCultures == settings.UseNeutralCultures &&
                   PlaceDllInCultureFolder == settings.PlaceDllInCultureFolder &&
                   SigningKey == settings.SigningKey;
        }
    }
}
