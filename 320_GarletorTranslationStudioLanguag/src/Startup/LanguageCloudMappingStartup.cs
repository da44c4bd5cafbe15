using System;
using Microsoft.Extensions.Logging;
using Garletor.BestMatchService.Common.Caches;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform;
using Garletor.Platform.Interfaces;
using System.Threading.Tasks;

namespace Garletor.TranslationStudio.LanguageCloud.Startup
{
    /// <summary>
    /// This class has the responsiblity of starting a background task to load the language code mappings cache as soon as the license has been activated in the studio window
    /// This is started in a default StudioStartupAction which is per default always executed as soon as the studio appdomain is created so do not place any
    /// code which must run on the main thread in this constructor!
    /// </summary>
    class LanguageCloudMappingStartup : IStudioStartupAction
    {
        private readonly IStudio _studio;
        private readonly ILanguageCloudService _languageCloudService;
        private readonly ILogger<LanguageCloudMappingStartup> _logger;
        internal Task _runningTaskForUnitTests;

        public LanguageCloudMappingStartup(IStudio studio,
            ILanguageCloudService languageCloudService,
            ILogger<LanguageCloudMappingStartup> logger)
        {
            _studio = studio;
            _languageCloudService = languageCloudService;
            _logger = logger;
        }

        public void Execute()
        {
            _studio.WindowCreated += Studio_WindowCreated;
        }

        private void Studio_WindowCreated(object sender, EventArgs e)
        {
            var window = _studio.ActiveWindow;
            // Only the first created window is used; unsubscribing here keeps later windows from
            // attaching the handler again.
            _studio.WindowCreated -= Studio_WindowCreated;
            window.LicenseActivated += license_Activated;
        }

        private void license_Activated(object sender, EventArgs e)
        {
            var window = (IStudioWindow)sender;
            // Unsubscribing makes the cache load run at most once per window, even if the license
            // is activated again.
            window.LicenseActivated -= license_Activated;
            _logger.LogInformation("Loading language code mapping cache");
            // Reading the cache property is what triggers loading, so this runs on a thread-pool
            // thread to keep the UI thread free. The task is stored only so tests can await it,
            // and its result is ignored.
            _runningTaskForUnitTests = Task.Run<ILanguageCodesMappingCache>(() => 
            {
                //Consume it so we don't have to wait for it later
                return _languageCloudService.ApiContext.LanguageCodesMappingCache;
            });
        }
    }
}
