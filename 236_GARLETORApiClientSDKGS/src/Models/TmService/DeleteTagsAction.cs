namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    /// <summary>
    /// Values are bit flags, so they can be combined; DeleteNone is zero and combines with nothing.
    /// </summary>
    public enum DeleteTagsAction
    {
        /// <summary>
        /// This constant instructs the TM to delete none of the tag types.
        /// </summary>
        DeleteNone = 0x00000000,

        /// <summary>
        /// This constant instructs the TM to delete those standalone tags that correspond to text placeholders.
        /// </summary>
        DeleteTextPlaceholders = 0x00000001,

        /// <summary>
        /// This constant instructs the TM to delete all standalone tags.
        /// </summary>
        DeleteStandaloneTags = 0x00000002,

        /// <summary>
        /// This constant instructs the TM to delete paired tags.
        /// </summary>
        DeletePairedTags = 0x00000004,

        /// <summary>
        /// This constant instructs the TM to Keep only Text Placeholders.
        /// </summary>
        KeepTextPlaceholders = DeleteStandaloneTags | DeletePairedTags,

        /// <summary>
        /// This constant instructs the TM to delete all tags.
        /// </summary>
        DeleteAll = DeleteTextPlaceholders | DeleteStandaloneTags | DeletePairedTags,
    }
}
