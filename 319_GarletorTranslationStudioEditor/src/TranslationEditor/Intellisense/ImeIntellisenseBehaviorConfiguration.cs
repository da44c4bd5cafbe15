using System;
using Garletor.Core.Settings;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense
{
    /// <summary>
    /// How the auto-suggest list behaves while an input method composes text (the behaviour's number, which the
    /// input method behaviour actions set).
    /// </summary>
    public class ImeIntellisenseBehaviorConfiguration : SettingsGroup, IImeIntellisenseBehaviorConfiguration
    {
        private const string IntellisenseBehaviorSetting = "IntellisenseBehavior";

        public event EventHandler PropertiesChanged;

        public int IntellisenseBehavior
        {
            get => GetSetting<int>(IntellisenseBehaviorSetting).Value;
            set
            {
                GetSetting<int>(IntellisenseBehaviorSetting).Value = value;
                OnPropertyChanged(EventArgs.Empty);
            }
        }

        public void OnPropertyChanged(EventArgs e)
        {
            PropertiesChanged?.Invoke(this, e);
        }

        protected override object GetDefaultValue(string settingId)
        {
            return settingId == IntellisenseBehaviorSetting ? 0 : base.GetDefaultValue(settingId);
        }
    }
}
