namespace Garletor.ProjectApi
{
    /// <summary>
    /// A task template that runs a sequence of other task templates.
    /// </summary>
    public interface IComplexTaskTemplate : ITaskTemplate
    {
        /// <summary>
        /// The task templates run in order; setting it replaces the sequence.
        /// </summary>
        ITaskTemplate[] SubTaskTemplates { get; set; }
    }
}
