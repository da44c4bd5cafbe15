using System.Linq;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// What the task templates of a workflow have in common.
    /// </summary>
    public abstract class AbstractTaskTemplate : ITaskTemplate
    {
        protected AbstractTaskTemplate(Workflow workflow)
        {
            Workflow = workflow;
        }

        public Workflow Workflow { get; private set; }

        public abstract string Id { get; }

        public abstract string Name { get; }

        public abstract string Description { get; }

        public virtual TaskFileType GeneratedFileType
        {
            get { return TaskFileType.None; }
        }

        public virtual TaskFileType[] SupportedFileTypes
        {
            get { return new TaskFileType[0]; }
        }

        public virtual bool AllowMultiple
        {
            get { return false; }
        }

        public virtual bool IsLocallyExecutable
        {
            get { return true; }
        }

        public virtual bool RestrictedForTaskSequence
        {
            get { return false; }
        }

        public virtual bool IsImported
        {
            get { return false; }
        }

        /// <summary>
        /// Workflows of local projects keep no file statuses.
        /// </summary>
        public IFileStatus FileStatusWhenTaskCompleted
        {
            get { return null; }
        }

        public bool IsAllowedFileStatus(IFileStatus fileStatus)
        {
            return true;
        }

        /// <summary>
        /// A template with no supported file types takes files of any type; one that takes
        /// translatable files takes each of their four types.
        /// </summary>
        public bool SupportsFileType(TaskFileType fileType)
        {
            TaskFileType[] supported = SupportedFileTypes;
            return supported.Length == 0 || supported.Contains(fileType)
                || (supported.Contains(TaskFileType.TranslatableFile) && fileType >= TaskFileType.NativeSource && fileType <= TaskFileType.NativeTarget)
                || (supported.Contains(TaskFileType.Bilingual) && (fileType == TaskFileType.BilingualSource || fileType == TaskFileType.BilingualTarget));
        }

        public bool SupportsFileTypes(TaskFileType[] fileTypes)
        {
            return fileTypes.All(SupportsFileType);
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
