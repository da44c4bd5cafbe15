/*
 * Opens the Language Cloud project creation wizard, from the home ribbon's New menu or with
 * Ctrl+Alt+N, and is marked with the AllowProjectCreation licensed feature. The constructor only
 * keeps the injected services. Each Execute builds a fresh pre-show verifier from them, wraps it
 * in a wizard presenter and asks the presenter to show the wizard behind a login check, so nothing
 * carries over between runs.
 */
using System.Windows.Forms;
using Microsoft.Extensions.Logging;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.LanguageCloud.Common;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView.Actions
{
    [StaticAction(Id = "NewLanguageCloudProjectAction",
        Name = "NewLanguageCloudProjectAction_Name",
        Description = "NewLanguageCloudProjectAction_Description",
        Icon = "NewLCProject",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Application,
        Size = ActionSize.XLarge,
        Category = "Category_ProjectManagement")]
    [RibbonGroupLocation(Path = "TranslationStudio.HomeRibbon/TranslationStudio.File.NewMenu")]
    [Shortcut(Keys.Alt | Keys.Control | Keys.N)]
    [LicensedFeature("AllowProjectCreation")]
    internal class NewLanguageCloudProjectAction : AbstractAction
    {
        /// <summary>
        /// These services are held only to be passed on to the verifier and the presenter in
        /// Execute.
        /// </summary>
        private readonly ILanguageCloudService _languageCloudService;
        private readonly IMessageService _messageService;
        private readonly Garletor.Desktop.Platform.Services.IExceptionHandlingService _exceptionHandlingService;
        private readonly IStudio _studio;
        private readonly ILoggerFactory _loggerFactory;

        public NewLanguageCloudProjectAction(ILanguageCloudService languageCloudService, IMessageService messageService,
            Garletor.Desktop.Platform.Services.IExceptionHandlingService exceptionHandlingService, IStudio studio, ILoggerFactory loggerFactory)
        {
            _languageCloudService = languageCloudService;
            _messageService = messageService;
            _exceptionHandlingService = exceptionHandlingService;
            _studio = studio;
            _loggerFactory = loggerFactory;
        }

        public override void Execute()
        {
            // A typed null is passed for the licensing service, whereas SaveToCloudAction passes
            // GlobalServices.LicensingService here.
            var projectCreationVerifier = new LanguageCloudProjectWizardPreShowVerifier(_languageCloudService, _messageService, _studio, _loggerFactory, _exceptionHandlingService, (ILicensingService)null);
            var projectWizardPresenter = new LanguageCloudProjectWizardPresenter(projectCreationVerifier);
            // The presenter call gets the same language cloud, message and exception services as
            // the verifier.
            projectWizardPresenter.ShowLanguageCloudProjectWizardWithLoginVerification(_languageCloudService, _messageService, _exceptionHandlingService);
        }
    }
}
