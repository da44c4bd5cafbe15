namespace Garletor.TmService.Sdk.Model
{
    /// <summary>
    /// Update mode for a translation unit.
    /// </summary>
    public enum RestTUUpdateMode
    {
        /// <summary>
        /// Adds a new translation unit to the translation memory, even it it matches existing translation units.
        /// </summary>
        AddNew,

        /// <summary>
        /// Overwrites the first matching translation unit.
        /// </summary>
        Overwrite,

        /// <summary>
        /// Leaves the first matching translation unit unchanged.
        /// </summary>
        LeaveUnchanged,

        /// <summary>
        /// Keeps the most recently changed translation unit.
        /// </summary>
        KeepMostRecent,

        /// <summary>
        /// Overwrites, or replaces, the translation unit that matches the ID/hash regardless of status. The translation unit status must be explicitly provided in the body of the request.
        /// </summary>
        OverwriteCurrent
    }
}
