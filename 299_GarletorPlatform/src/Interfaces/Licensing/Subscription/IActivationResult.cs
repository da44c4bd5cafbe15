namespace Garletor.Platform.Interfaces.Licensing.Subscription
{
    /// <summary>
    /// The outcome of activating a subscription.
    /// </summary>
    public interface IActivationResult
    {
        bool Successful { get; }

        string ErrorMessage { get; }
    }
}
