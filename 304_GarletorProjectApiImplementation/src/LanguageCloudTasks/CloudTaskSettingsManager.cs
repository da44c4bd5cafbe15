using System.Linq;
using Microsoft.Extensions.Logging;

namespace Garletor.ProjectApi.Implementation.LanguageCloudTasks
{
    /// <summary>
    /// Keeps a cloud project's task types as manual task templates of the project itself (the id is the task type's
    /// system key), so the project's cloud tasks know their name, workflow stage and whether they can be done here.
    /// </summary>
    public class CloudTaskSettingsManager
    {
        private readonly Project _project;
        private readonly ILogger _logger;

        public CloudTaskSettingsManager(IProject project, ILogger logger)
        {
            _project = project as Project;
            _logger = logger;
        }

        /// <summary>
        /// Adds the template, or brings the one with this system key up to the cloud's name, stage and local flag.
        /// </summary>
        public void SetCloudTaskTemplate(string name, string systemKey, WorkflowStage workflowStage, bool executeLocally)
        {
            if (_project == null || string.IsNullOrEmpty(systemKey))
            {
                _logger.LogWarning("The cloud task template {0} was not kept: no project or no system key", name);
                return;
            }
            var templates = _project.Repository.XmlConfigurationForCopy.ManualTaskTemplates;
            Xml.ManualTaskTemplate xml = templates.FirstOrDefault(t => t.Id == systemKey);
            if (xml == null)
            {
                xml = new Xml.ManualTaskTemplate { Guid = System.Guid.NewGuid(), Id = systemKey };
                templates.Add(xml);
            }
            xml.Name = name ?? systemKey;
            xml.IsImported = true;
            xml.IsLocallyExecutable = executeLocally;
            // Both enums list the stages in the same order; the API's aliases share their stage's value.
            xml.WorkflowStageType = (Xml.WorkflowStageType)(int)workflowStage;
        }
    }
}
