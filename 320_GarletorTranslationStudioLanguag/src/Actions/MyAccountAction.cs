/*
 * Opens the account web page, whose address comes from a resource string, in the browser. Any
 * exception raised while starting the browser is logged and reported to the user in an information
 * dialog instead of escaping Execute.
 */
using System;
using Microsoft.Extensions.Logging;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.TranslationStudio.LanguageCloud.Actions
{
    class MyAccountAction : AbstractAction
    {
        private readonly ILanguageCloudService _languageCloudService;
        private readonly IMessageService _messageService;
        private readonly IProcessStarter _processStarter;
        private readonly ILogger<MyAccountAction> _log;

        public MyAccountAction(
            ILanguageCloudService languageCloudService,
            IMessageService messageService,
            IProcessStarter processStarter,
            ILogger<MyAccountAction> logger)
        {
            _languageCloudService = languageCloudService;
            _messageService = messageService;
            _processStarter = processStarter;
            _log = logger;
        }

        public override void Execute()
        {
            // An exception from StartBrowser ends here. It is logged together with the exception
            // object, and the user sees an information message, not an error dialog.
            try
            {
                var baseAddress = StringResources.GarletorMyAccount_Url;
                _processStarter.StartBrowser(baseAddress);
            }
            catch (Exception e)
            {
                _log.LogError(e, "Error in MyAccountAction.Execute");
                _messageService.ShowInformation(StringResources.FailedToOpenWebPage, StringResources.FailedToOpenWebPage_Title);
            }
        }
    }
}
