/*
 * An options entry that is always available and shows the user settings dialog after the base
 * class has stored the target page.
 */
using System.Drawing;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;

namespace MideLix.TellMeProvider.Options
{
    class OptionAction : AbstractOptionSettingAction
    {
        private readonly IStudioWindow _studioWindow;
        public OptionAction(IStudioWindow studioWindow, ISettingsGroup settingsGroup, JsonData jsonData, string categoryName) : base(settingsGroup, jsonData)
        {
            _studioWindow = studioWindow;
            // Category comes from the caller, not from the JSON entry's own Category value.
            Category = categoryName;
            Description = jsonData.Description;
        }

        public override bool IsAvailable => true;

        public override Icon Icon => ImageResources.Options;

        protected override void OpenWindow() => _studioWindow.ShowUserSettingsDialog();
    }
}
