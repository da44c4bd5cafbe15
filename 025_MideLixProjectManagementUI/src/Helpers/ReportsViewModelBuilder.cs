/*
 * Assembles a reports view model for a project from three new parts. The explorer bar is bound to
 * the project and to language items read from the global user settings. The button panel uses the
 * exception handling and report cache services. The content view shares the same report cache and
 * reads files through a FileWrapper. All parts are built fresh on each call, while the injected
 * services are shared across calls.
 */
using Garletor.Desktop.Platform.Implementation.SystemIO;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Service;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Interfaces.Helpers;
using MideLix.ProjectManagement.UI.Interfaces.Reports;
using MideLix.ProjectManagement.UI.ViewModel.Reports;

namespace MideLix.ProjectManagement.UI.Helpers
{
    public class ReportsViewModelBuilder : IReportsViewModelBuilder
    {
        private readonly IExceptionHandlingService _exceptionHandlingService;
        private readonly IMessageService _messageService;
        private readonly IEventAggregator _eventAggregator;
        private readonly IReportCacheService _reportCacheService;

        public ReportsViewModelBuilder(
            IExceptionHandlingService exceptionHandlingService,
            IMessageService messageService,
            IEventAggregator eventAggregator,
            IReportCacheService reportCacheService)
        {
            _exceptionHandlingService = exceptionHandlingService;
            _messageService = messageService;
            _eventAggregator = eventAggregator;
            _reportCacheService = reportCacheService;
        }

        public IReportsViewModel GetReportsViewModel(IProject project)
        {
            // The language items come from the global settings service rather than the
            // constructor, so they cannot be swapped through injection.
            var applicationLanguageSettingProvider = new LanguageItemsProvider(GlobalServices.UserSettingsService);

            var explorerBar =
                new ReportsExplorerBarViewModel(project, applicationLanguageSettingProvider, false);
            var reportButtons =
                new ReportButtonsViewModel(_exceptionHandlingService, _reportCacheService);
            var reportWebView =
                new ReportContentViewModel(_eventAggregator, _reportCacheService, new FileWrapper());
            return new ReportsViewModel(reportButtons, explorerBar, reportWebView, _messageService);
        }
    }
}
