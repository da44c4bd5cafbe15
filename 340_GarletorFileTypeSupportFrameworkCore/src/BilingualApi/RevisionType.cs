namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    /// <summary>
    /// The kind of a revision marker: track changes or feedback.
    /// </summary>
    public enum RevisionType
    {
        Unchanged,
        Insert,
        Delete,
        FeedbackComment,
        FeedbackAdded,
        FeedbackDeleted,
        WordCountFlagAdded,
        Inserted,
        Deleted,
        Moved,
        Ins,
        Del,
        Author
    }
}
