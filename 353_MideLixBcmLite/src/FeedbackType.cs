/*
 * The three kinds of feedback a feedback container can carry.
 */
namespace MideLix.BcmLite
{
    public enum FeedbackType
    {
        Error,
        Warning,
        Suggestion
    }
}
