using System;
using Garletor.ProjectApi.Implementation.Xml;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// Represents a task template of an automatic, interactive or review workflow.
    /// </summary>
    public abstract class TaskTemplate : AbstractWorkflowItem, ITaskTemplate
    {
        private Xml.TaskTemplate _xmlTaskTemplate;

        internal TaskTemplate(Workflow workflow, Xml.TaskTemplate xmlTaskTemplate) : base(workflow)
        {
            _xmlTaskTemplate = xmlTaskTemplate;
        }

        public Guid Guid
        {
            get { return _xmlTaskTemplate.Guid; }
        }

        /// <summary>
        /// Gets the name of the task template.
        /// </summary>
        public virtual string Name
        {
            get { return _xmlTaskTemplate.Name; } 
        }

        /// <summary>
        /// Gets the description of this task template.
        /// </summary>
        public string Description
        {
            get { return _xmlTaskTemplate.Description; }
        }

        /// <summary>
        /// Gets the file status to be set on files when their task of this task template has been completed.
        /// Can be null.
        /// </summary>
        public IFileStatus FileStatusWhenTaskCompleted
        {
            get
            {
                // Guid.Empty means no completion status is configured, so null is returned without
                // a lookup in the workflow.
                if (_xmlTaskTemplate.FileStatusAfterCompletionGuid != Guid.Empty)
                    return Workflow.GetFileStatus(_xmlTaskTemplate.FileStatusAfterCompletionGuid);
                return null;
            }
        }

        /// <summary>
        /// Gets a boolean value indicating whether this task template is a split task type. Currently,
        /// the only split task provided by default is the 'Split by target language' task.
        /// </summary>
        public bool IsSplitTaskType
        {
            // The match is exact and case-sensitive on the stored name, so a renamed or localized
            // template name would no longer count as a split task.
            get { return Name == "Split by target language"; }
        }

        /// <summary>
        /// Gets a list of all the file status values allowed on files when their associated task is completed.
        /// </summary>
        public IFileStatus[] AllowedFileStatusValues
        {
            get
            {
                // Every file status of the workflow is offered, which agrees with
                // IsAllowedFileStatus accepting any value.
                return Workflow.FileStatuses;
            }
        }

        /// <summary>
        /// Checks if a given file status is allowed for a task associated with this task template.
        /// </summary>
        /// <param name="fileStatus">The file status to check.</param>
        /// <returns>True if the given file status is allowed, false otherwise.</returns>
        public bool IsAllowedFileStatus(IFileStatus fileStatus)
        {
            return true;
        }

        internal Xml.TaskTemplate XmlTaskTemplate
        {
            get { return _xmlTaskTemplate; }
        }

        public abstract TaskTemplateType TemplateType { get; }
    }
}
