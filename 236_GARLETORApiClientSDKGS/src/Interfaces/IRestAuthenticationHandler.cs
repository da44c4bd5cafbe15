namespace GARLETOR.ApiClientSDK.GS.Interfaces
{
    using System.Net.Http;
    using System.Threading.Tasks;

    /// <summary>
    /// IRestAuthenticationHandler
    /// </summary>
    /// <seealso cref="System.Net.Http.DelegatingHandler" />
    public interface IRestAuthenticationHandler
    {
        /// <summary>
        /// Gets the bearer token.
        /// </summary>
        string BearerToken { get; }

        /// <summary>
        /// Determines if the token is expired.
        /// </summary>
        /// <returns></returns>
        bool IsTokenExpired { get; }

        /// <summary>
        /// Logins the user asynchronous.
        /// </summary>
        /// <returns></returns>
        Task<bool> LoginUserAsync();
    }
}
