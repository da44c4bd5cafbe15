namespace Garletor.TmService.Sdk.Model
{
    /// <summary>
    /// Controls how fields are persisted to the database
    /// </summary>
    public enum RestFieldUpdateMode
    {
        /// <summary>
        /// Merge existing fields and new fields
        /// </summary>
        Merge,
        /// <summary>
        /// Overwrite all fields with the current fields
        /// </summary>
        Overwrite,
        /// <summary>
        /// Leave existing fields unchanged
        /// </summary>
        LeaveUnchanged
    }
}
