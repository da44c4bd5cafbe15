/*
 * Base for actions that open a settings window at a given page. Execute first stores the entry's
 * id, split on the id separator, in the settings dialog group. It then calls the subclass's
 * OpenWindow.
 */
using System;
using System.Linq;
using Garletor.Core.Settings;
using Garletor.TellMe.ProviderApi;

namespace MideLix.TellMeProvider.Options
{
    abstract class AbstractOptionSettingAction : AbstractTellMeAction
    {
        private const string ActiveSettingsPageId = "SettingsDialog_ActiveSettingsPageId";

        private readonly ISettingsGroup _settingsGroup;
        private readonly string _id;

        protected AbstractOptionSettingAction(ISettingsGroup settingsGroup, JsonData jsonData)
        {
            _settingsGroup = settingsGroup;
            _id = jsonData.Id;
            Name = jsonData.Name;
            Keywords = jsonData.Keywords.ToArray();
        }

        protected abstract void OpenWindow();

        public override string Category { get; set; }

        /// <summary>
        /// Getter-only, so it defaults to false; both subclasses override it.
        /// </summary>
        public override bool IsAvailable { get; }

        public override void Execute()
        {
            SetupTheActiveSettingPage();

            OpenWindow();
        }

        private void SetupTheActiveSettingPage()
        {
            // For example, id A;B becomes ["A","B"]. A null id throws here, at Execute time.
            var pageId = _id.Split(TellMeConstants.IdSeparator);

            _settingsGroup.GetSetting<string[]>(ActiveSettingsPageId).Value = pageId;
        }
    }
}
