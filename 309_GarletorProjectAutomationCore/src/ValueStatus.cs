namespace Garletor.ProjectAutomation.Core
{
    /// <summary>
    /// ProjectInfo is aggregated in background by calling <see cref="FileBasedProject.UpdateProjectInfo()"/> method.
    /// This attribute indicates if the value has been aggregated at all. If the value was not <see cref="Complete"/>
    /// then consumer may want to call <see cref="FileBasedProject.UpdateProjectInfo()"/> and retry getting the
    /// attribute value later.
    /// </summary>
    public enum ValueStatus
    {
        /// <summary>
        /// No value was aggregated, the value is null.
        /// </summary>
        None,
        /// <summary>
        /// The value is partially accurate.
        /// </summary>
        Partial,
        /// <summary>
        /// The value is out of date.
        /// </summary>
        OutOfDate,
        /// <summary>
        /// The value is accurate and complete.
        /// </summary>
        Complete
    }
}
