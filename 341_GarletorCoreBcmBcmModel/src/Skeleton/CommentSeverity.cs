namespace Garletor.Core.Bcm.BcmModel.Skeleton
{
    /// <summary>
    /// The severity of a comment.
    /// </summary>
    public enum CommentSeverity
    {
        Undefined,
        Low,
        Medium,
        High
    }
}
