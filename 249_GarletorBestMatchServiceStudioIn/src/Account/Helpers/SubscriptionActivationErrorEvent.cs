/*
 * Holds one error text, set once in the constructor and read-only afterwards.
 */
namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.Helpers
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
