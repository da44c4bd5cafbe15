using Garletor.LanguageCloud.Contracts.Tracking.Model;
using Garletor.LanguageCloud.Contracts.Tracking.To;
using Garletor.LanguageCloud.Contracts.Web.To;


namespace Garletor.LanguageCloud.Contracts.Tracking;

/// <summary>
/// Proxy for calls to the remote tracking services.
/// </summary>
public interface IRemoteTrackingService
{
    /// <summary>
    /// Puts the tracking record into the tracking database.
    /// </summary>
    /// <param name="request">The request.</param>
    /// <returns></returns>
    GenericResponse PutTrackingRecord(AbstractTrackingRequest request);

    /// <summary>
    /// Gets the MT statistics by API key list.
    /// </summary>
    /// <param name="apiKeyIdList">The API key identifier list.</param>
    /// <param name="from">From.</param>
    /// <param name="to">To.</param>
    /// <returns></returns>
    MTTrackingResponse GetMTStatisticsByApiKeyList(string[] apiKeyIdList, string from, string to);

    /// <summary>
    /// Gets the MT statistics by subscription.
    /// </summary>
    /// <param name="subscriptionId">The subscription identifier.</param>
    /// <param name="subscriptionStartDate">The subscription start date.</param>
    /// <param name="from">From.</param>
    /// <param name="to">To.</param>
    /// <returns></returns>
    MTTrackingResponse GetMTStatisticsBySubscription(string subscriptionId, string subscriptionStartDate, string from, string to);

    /// <summary>
    /// Gets the ht statistics by API key list.
    /// </summary>
    /// <param name="apiKeyIdList">The API key identifier list.</param>
    /// <param name="from">From.</param>
    /// <param name="to">To.</param>
    /// <returns></returns>
    HTTrackingResponse GetHTStatisticsByApiKeyList(string[] apiKeyIdList, string from, string to);

    /// <summary>
    /// Gets the MT statistics.
    /// </summary>
    /// <param name="from">From.</param>
    /// <param name="to">To.</param>
    /// <param name="apiKeyId">The API key identifier.</param>
    /// <returns></returns>
    MTTrackingResponse GetMTStatistics(string from, string to, string apiKeyId);

    /// <summary>
    /// Gets the ht statistics.
    /// </summary>
    /// <param name="from">From.</param>
    /// <param name="to">To.</param>
    /// <param name="apiKeyId">The API key identifier.</param>
    /// <returns></returns>
    HTTrackingResponse GetHTStatistics(string from, string to, string apiKeyId);
}
