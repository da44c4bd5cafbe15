using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Tasks
{
    /// <summary>
    /// The type of project file types the task page supports.
    /// </summary>
    public enum InitialTaskFileTypeMode
    {
        /// <summary>
        /// All engines support all the file extensions allowed.
        /// (important: none support template projects)
        /// </summary>
        SupportAll,
        
        /// <summary>
        /// Any of the engines supports at least one file extension allowed.
        /// </summary>
        SupportOneOrMore
    }

    /// <summary>
    /// Marker values for custom tasks.
    /// </summary>
    internal static class TaskConstants
    {
        /// <summary>
        /// Custom description.
        /// </summary>
        /// <remarks>There is a bug in SR1 where custom task is using its own description text which is a resource.
        /// This resource might not be available in a UI text. No need to localize this text</remarks>
        public const string CustomDescription = "__CUSTOM";

        /// <summary>
        /// Id of custom tasks.
        /// </summary>
        public const string CustomTaskId = "CustomTaskId";
    }
}
