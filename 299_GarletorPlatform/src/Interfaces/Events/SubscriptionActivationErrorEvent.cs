/*
 * Event object holding a single error message string, set at construction and exposed read-only
 * afterward.
 */
namespace Garletor.Platform.Interfaces.Events
{
    public class SubscriptionActivationErrorEvent
    {
        public SubscriptionActivationErrorEvent(string errorMessage)
        {
            ErrorMessage = errorMessage;
        }

        public string ErrorMessage { get; }
    }
}
