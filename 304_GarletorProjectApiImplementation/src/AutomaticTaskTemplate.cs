using System;
using System.Linq;
using Garletor.Core.PluginFramework;
using Garletor.ProjectApi.TaskImplementation;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// The template of an automatic task: an automatic task plug-in extension, or an entry of
    /// the workflow's XML.
    /// </summary>
    public class AutomaticTaskTemplate : AbstractTaskTemplate, IAutomaticTaskTemplate
    {
        private readonly string _id;
        private readonly string _name;
        private readonly string _description;
        private readonly IExtension _extension;
        private readonly IAutomaticTaskInfo _taskInfo;

        internal AutomaticTaskTemplate(Workflow workflow, IExtension extension)
            : base(workflow)
        {
            _extension = extension;
            _id = extension.ExtensionAttribute.Id;
            _name = extension.ExtensionAttribute.Name;
            _description = extension.ExtensionAttribute.Description;
        }

        internal AutomaticTaskTemplate(Workflow workflow, string id, string name, string description)
            : base(workflow)
        {
            _id = id;
            _name = name;
            _description = description;
        }

        /// <summary>
        /// The template of an automatic task a plug-in registers in the dependency container
        /// (through its <see cref="IAutomaticTasksFactory"/>).
        /// </summary>
        public AutomaticTaskTemplate(IAutomaticTaskInfo taskInfo)
            : base(null)
        {
            _taskInfo = taskInfo;
            _id = taskInfo.Id;
            _name = taskInfo.Name;
            _description = taskInfo.Description;
        }

        public override string Id
        {
            get { return _id; }
        }

        public override string Name
        {
            get { return _name; }
        }

        public override string Description
        {
            get { return _description; }
        }

        /// <summary>
        /// The type that implements the task; null for a template without a plug-in.
        /// </summary>
        public Type ImplementationType
        {
            get { return _extension == null ? null : _extension.ExtensionType; }
        }

        /// <summary>
        /// A new object that runs the task: built by the dependency container for a registered task,
        /// or by the plug-in framework from the extension's type.
        /// </summary>
        internal object CreateImplementation()
        {
            if (_taskInfo != null)
            {
                return _taskInfo.Task;
            }
            if (_extension != null)
            {
                return _extension.CreateInstance();
            }
            throw new ProjectApiException(string.Format(ErrorMessages.AutomaticTaskExecuter_CouldNotLoadType, Name, Id));
        }

        private AutomaticTaskAttribute TaskAttribute
        {
            get { return _extension == null ? null : _extension.ExtensionAttribute as AutomaticTaskAttribute; }
        }

        public override TaskFileType GeneratedFileType
        {
            get
            {
                if (_taskInfo != null)
                {
                    return _taskInfo.GeneratedFileType;
                }
                return TaskAttribute == null ? TaskFileType.None : TaskAttribute.GeneratedFileType;
            }
        }

        public override TaskFileType[] SupportedFileTypes
        {
            get
            {
                if (_taskInfo != null)
                {
                    return _taskInfo.SupportedFileTypes ?? new TaskFileType[0];
                }
                return _extension == null
                    ? new TaskFileType[0]
                    : _extension.AuxiliaryExtensionAttributes.OfType<SupportedFileTypeAttribute>().Select(a => a.FileType).ToArray();
            }
        }

        public override bool AllowMultiple
        {
            get { return _taskInfo != null ? _taskInfo.AllowMultiple : TaskAttribute != null && TaskAttribute.AllowMultiple; }
        }

        public override bool RestrictedForTaskSequence
        {
            get { return _taskInfo != null ? _taskInfo.RestrictedForTaskSequence : TaskAttribute != null && TaskAttribute.RestrictedForTaskSequence; }
        }
    }
}
