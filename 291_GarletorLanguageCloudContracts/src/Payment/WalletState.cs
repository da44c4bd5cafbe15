namespace Garletor.LanguageCloud.Contracts.Payment
{
    /// <summary>
    /// State of a wallet's most recent payment. Only Ready means the last payment is confirmed.
    /// </summary>
    public enum WalletState
    {
        Ready,              // The wallet is ready to be used. The last payment is confirmed
        ProcessingPayment, // The last payment is in processing (Ex. The client triggered a payment with PayPal)
        Processed           // The payment was triggered but the confirmation didn't receive by the wallet yet.
    }
}
