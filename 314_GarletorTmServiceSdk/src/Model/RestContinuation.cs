namespace Garletor.TmService.Sdk.Model
{
    /// <summary>
    /// Specifies how to progress through the list of modifications
    /// </summary>
    public enum RestContinuation
    {
        /// <summary>
        /// Processes each of the specified modifications
        /// </summary>
        ExecuteAll,

        /// <summary>
        /// Processes modifications until the first tu match is found
        /// </summary>
        StopAfterFirst
    }
}
