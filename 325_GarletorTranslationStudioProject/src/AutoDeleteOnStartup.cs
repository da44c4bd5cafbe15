/*
 * Startup action that logs the attempt and then deletes the temporary files the temp file manager
 * finds unlocked. Any exception is logged and swallowed, so startup goes on.
 */
using Microsoft.Extensions.Logging;
using Garletor.FileTypeSupport.Framework;
using Garletor.Platform.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement
{
    public class AutoDeleteOnStartup : IStudioStartupAction
    {
        private readonly ILogger<AutoDeleteOnStartup> _logger;

        public AutoDeleteOnStartup(ILogger<AutoDeleteOnStartup> logger)
        {
            _logger = logger;
        }
        public void Execute()
        {
            try
            {
                _logger.LogInformation("Deleting temporary files");
                TempFileManager.AutoDeleteNonLockedFiles();
            }
            catch (System.Exception e)
            {
                _logger.LogError(e, "An error occured when deleting temporary files");
            }
        }
    }
}
