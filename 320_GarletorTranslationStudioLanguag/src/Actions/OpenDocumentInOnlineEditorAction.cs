/*
 * A Files view command that opens the selected release task's file in the online editor in the
 * browser. It is enabled only while the user is logged in and the selected-file condition is true.
 * That is recomputed at init and whenever the condition's value changes. Execute converts the
 * selected task's id, formats it into the editor URL, and builds a tenant-specific page address
 * from it.
 */
using System;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.LanguageCloud.Actions.Conditions;

namespace Garletor.TranslationStudio.LanguageCloud.Actions
{
    class OpenDocumentInOnlineEditorAction : AbstractAction
    {
        private readonly ILanguageCloudService _languageCloudService;
        private readonly IProcessStarter _processStarter;
        private readonly ILanguageCloudUriHelper _languageCloudUriHelper;
        private readonly ISelectedFileForReleaseTaskCondition _selectedFileCondition;

        public OpenDocumentInOnlineEditorAction(
            ILanguageCloudService languageCloudService,
            IProcessStarter processStarter,
            ILanguageCloudUriHelper languageCloudUriHelper,
            ISelectedFileForReleaseTaskCondition selectedFileCondition)
        {
            _languageCloudService = languageCloudService;
            _processStarter = processStarter;
            _languageCloudUriHelper = languageCloudUriHelper;
            _selectedFileCondition = selectedFileCondition;
        }

        protected override void OnInit()
        {
            // The handler is attached before the first evaluation, so a condition change after
            // this point triggers UpdateEnabled.
            _selectedFileCondition.ValueChanged += Condition_ValueChanged;
            UpdateEnabled();
            base.OnInit();
        }

        private void UpdateEnabled()
        {
            // Login state is read only when this runs. A login or logout with no condition change
            // leaves Enabled as it was.
            Enabled = _languageCloudService.IsLoggedIn() && _selectedFileCondition.Value;
        }

        private void Condition_ValueChanged(ICondition condition)
        {
            UpdateEnabled();
        }

        public override void Execute()
        {
            // The task id's string form is parsed as a GUID, so Parse throws if it is not
            // GUID-shaped. The result is then turned into an id with ToId(24).
            var id = Guid.Parse(_selectedFileCondition.SelectedTask.Id.ToString()).ToId(24);
            // The converted id fills FileInOnlineEditorUrl, and the helper combines that with the
            // selected tenant id to give the address opened in the browser.
            _processStarter.StartBrowser(_languageCloudUriHelper.GetLocalizedAccountWebpage(_languageCloudService.ApiContext.SelectedTenantId, string.Format(Constants.FileInOnlineEditorUrl, id)));
        }
    }
}
