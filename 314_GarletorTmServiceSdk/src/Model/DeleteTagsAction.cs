namespace Garletor.TmService.Sdk.Model
{
    /// <summary>
    /// Action to perform on inline tags.
    /// </summary>
    public enum DeleteTagsAction
    {
        /// <summary>
        /// Does not change the tag.
        /// </summary>
        DeleteNone = 0,
        /// <summary>
        /// Removes text placeholder non-translatable tags.
        /// </summary>
        DeleteTextPlaceholders = 1,
        /// <summary>
        /// Removes standalone tags and converts paired tags to base tags.
        /// </summary>
        DeleteStandaloneTags = 2,
        /// <summary>
        /// Removes paired tags and converts standalone tags to base tags.
        /// </summary>
        DeletePairedTags = 4,
        /// <summary>
        /// Removes standalone and paired tags but keeps text placeholders.
        /// </summary>
        KeepTextPlaceholders = DeleteStandaloneTags | DeletePairedTags,
        /// <summary>
        /// Removes all non-translatable tags.
        /// </summary>
        DeleteAll = DeleteTextPlaceholders | DeleteStandaloneTags |DeletePairedTags
    }
}
