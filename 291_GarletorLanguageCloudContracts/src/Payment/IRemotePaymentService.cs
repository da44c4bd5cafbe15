using Garletor.LanguageCloud.Contracts.Payment.To;
using Garletor.LanguageCloud.Contracts.Web.To;


namespace Garletor.LanguageCloud.Contracts.Payment;
/// <summary>
/// Proxy for calls to the remote payment services.
/// </summary>
public interface IRemotePaymentService
{

    /// <summary>
    /// Gets the project payment.
    /// </summary>
    /// <param name="projectId">The project identifier.</param>
    /// <returns></returns>
    ViewPaymentAttemptResponse GetProjectPayment(string projectId);

    /// <summary>
    /// Creates a wallet keyed by a profile identifier. CreateAccountWallet creates one keyed by an
    /// account identifier instead.
    /// </summary>
    ViewWalletResponse CreateWallet(string profileId);

    /// <summary>
    /// Creates a wallet keyed by an account identifier rather than a profile identifier.
    /// </summary>
    ViewWalletResponse CreateAccountWallet(string accountId);

    /// <summary>
    /// Refunds the specified profile identifier.
    /// </summary>
    /// <param name="request">The refund request.</param>
    /// <returns></returns>
    ViewPaymentAttemptResponse Refund(PaymentRefundRequest request);

    /// <summary>
    /// Adds the payment attempt.
    /// </summary>
    /// <param name="profileId">The profile identifier.</param>
    /// <param name="request">The payment request.</param>
    /// <returns></returns>
    ViewPaymentAttemptResponse AddPaymentAttempt(string profileId, PaymentAttemptRequest request);

    /// <summary>
    /// Views the wallet.
    /// </summary>
    /// <param name="profileId">The profile identifier.</param>
    /// <returns></returns>
    ViewWalletResponse ViewWallet(string profileId);

    /// <summary>
    /// Views the wallet.
    /// </summary>
    /// <param name="accountId">The account identifier.</param>
    /// <returns></returns>
    ViewWalletResponse ViewAccountWallet(string accountId);

    /// <summary>
    /// Gets the translation projects.
    /// </summary>
    /// <param name="profileId">The profile identifier.</param>
    /// <param name="requestForm">The and criteria form.</param>
    /// <returns></returns>
    ViewPaymentAttemptsResponse GetTranslationProjects(string profileId, SearchPaginatedPaymentsRequest requestForm);

    /// <summary>
    /// Pays the order with recurrent payment or manual process payment.
    /// </summary>
    /// <param name="accountId">The account identifier.</param>
    /// <param name="projectId">The project for which the HT is ordered.</param>
    /// <param name="createReccurentPaymentRequest"></param>
    /// <returns></returns>
    GenericResponse PayHTOrder(string accountId, string projectId, CreateRecurrentPaymentRequest createReccurentPaymentRequest);

    /// <summary>
    /// Makes the subsctiption payment.
    /// </summary>
    /// <param name="subscriptionRequest">The form.</param>
    /// <returns></returns>
    GenericResponse MakeSubscriptionPayment(SubscriptionPaymentRequest subscriptionRequest);

    /// <summary>
    /// Cancels the subscription payment.
    /// </summary>
    /// <param name="paymentAttemptId">The payment attempt identifier.</param>
    /// <returns></returns>
    GenericResponse CancelSubscriptionPayment(string paymentAttemptId);

    /// <summary>
    /// Gets the subscription payment.
    /// </summary>
    /// <param name="subscriptionRequest">The request form.</param>
    /// <returns></returns>
    ViewPaymentAttemptResponse GetSubscriptionPayment(SubscriptionPaymentRequest subscriptionRequest);

    /// <summary>
    /// Credits the account wallet until its balance reaches zero.
    /// </summary>
    GenericResponse CreditWalletToZero(string accountId);

    /// <summary>
    /// Gets the payments of an account, filtered by payment translation type and returned in pages.
    /// </summary>
    ViewPaymentAttemptsResponse GetPaymentsForAccountByPaymentTranslationType(SearchPaginatedPaymentsByPaymentTranslationTypeRequest requestForm);
}
