/*
 * A job request that sends the wizard's project settings to the provider for a project that
 * already exists. Execute blocks until the call completes. It logs any exception and swallows it,
 * so this job ends normally even when the settings were not applied.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Logger;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.DataProviders;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.SaveData.Jobs
{
    public class AttachLCProjectSettingsJob : AbstractJobRequest
    {
        /// <summary>
        /// The logger is created with AttachFilesToLCProjectJob as its category, so entries from
        /// this job appear under that type's name.
        /// </summary>
        readonly ILogger _log = LogProvider.GetLoggerFactory()
            .CreateLogger<AttachFilesToLCProjectJob>();

        public AttachLCProjectSettingsJob(IProjectProvider projectProvider, LanguageCloudProjectWizardData languageCloudProjectWizardData, string projectId)
            : base("AllowSourceEditing")
        {
            ProjectProvider = projectProvider;
            LanguageCloudProjectWizardData = languageCloudProjectWizardData;
            ProjectId = projectId;
        }

        public IProjectProvider ProjectProvider { get; }
        public LanguageCloudProjectWizardData LanguageCloudProjectWizardData { get; }
        public string ProjectId { get; }

        public override void Execute(IJobExecutionContext context)
        {
            try
            {
                var task = Task.Run(() => ProjectProvider.AttachProjectSettings(LanguageCloudProjectWizardData, ProjectId))
                    .GetAwaiter().GetResult();
            }
            catch (Exception e)
            {               
                // After logging, the exception is not rethrown. The job therefore ends normally,
                // and the provider's result is discarded.
                _log.LogError(e, e.Message);
            }
        }
    }
}
