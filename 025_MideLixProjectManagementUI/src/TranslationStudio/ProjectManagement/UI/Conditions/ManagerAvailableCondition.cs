/*
 * Reports whether the manager view is enabled in user settings. The settings service is captured
 * at construction and read on every evaluation.
 */
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;

namespace TranslationStudio.ProjectManagement.UI.Conditions
{
    public class ManagerAvailableCondition : AbstractCondition
    {
        private readonly IUserSettingsService _userSettingsService;

        public ManagerAvailableCondition()
        {
            _userSettingsService = GlobalServices.UserSettingsService;
        }
        protected override bool GetValue()
        {
            return _userSettingsService.IsManagerViewEnabled;
        }
    }
}
