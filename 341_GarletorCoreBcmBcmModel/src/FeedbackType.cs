namespace Garletor.Core.Bcm.BcmModel
{
    /// <summary>
    /// The kind of feedback on content.
    /// </summary>
    public enum FeedbackType
    {
        Regular,
        Comment,
        Delete,
        Error,
        Warning,
        Suggestion
    }
}
