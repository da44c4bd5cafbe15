using Garletor.Core.PluginFramework;

namespace Garletor.ProjectApi.TaskImplementation
{
    /// <summary>
    /// Extension Attributes to be applied to TaskImplementation classes  that are 
    /// applied as Extensions to the AutomaticTaskImplementation Extension
    /// </summary>
    [ExtensionPointInfo("Automatic Tasks", ExtensionPointBehavior.Static)]
    public class AutomaticTaskAttribute : ExtensionAttribute
    {
        /// <summary>
        /// Defaults to the first value of TaskFileType when it is never set.
        /// </summary>
        private TaskFileType _generatedFileType;

        /// <summary>
        /// Initializes a new instance of the <see cref="AutomaticTaskAttribute"/> class.
        /// </summary>
        public AutomaticTaskAttribute()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AutomaticTaskAttribute"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="name">The name.</param>
        /// <param name="description">The description.</param>
        public AutomaticTaskAttribute(string id, string name, string description) : base(id, name, description)
        {
        }

        /// <summary>
        /// Gets or sets the type of the generated file.
        /// </summary>
        /// <value>The type of the generated file.</value>
        public TaskFileType GeneratedFileType
        {
            // A plain backing field; it behaves the same as an auto-property.
            get { return _generatedFileType; }
            set { _generatedFileType = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [allow multiple].
        /// </summary>
        /// <value><c>true</c> if [allow multiple]; otherwise, <c>false</c>.</value>
        public bool AllowMultiple { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [allow multi threading].
        /// </summary>
        /// <value>
        /// <c>true</c> if [allow multi threading]; otherwise, <c>false</c>.
        /// </value>
        public bool AllowMultiThreading { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [restricted for task sequence].
        /// </summary>
        /// <value>
        /// <c>true</c> if [restricted for task sequence]; otherwise, <c>false</c>.
        /// </value>
        public bool RestrictedForTaskSequence { get; set; }

        /// <summary>
        /// Gets or sets the name of the report renderer template.
        /// </summary>
        /// <value>
        /// The name of the report renderer template.
        /// </value>
        public string ReportRendererTemplateName { get; set; }
    }
}
