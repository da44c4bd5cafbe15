namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    /// <summary>
    /// Controls whether the remaining actions still run after the first one.
    /// </summary>
    public enum RestContinuation
    {
        /// <summary>
        /// Execute all actions.
        /// </summary>
        ExecuteAll = 0,

        /// <summary>
        /// Stop after first action
        /// </summary>
        StopAfterFirst = 1,
    }
}
