namespace Garletor.TmService.Sdk.Authentication
{
    /// <summary>
    /// Implementation of this interface can be used to supply credentials to the IRestClientAuthenticator 
    /// implementations.  This provides a means to support programatic authentication (e.g. OAuth) and 
    /// configuration based authentication
    /// </summary>
    public interface IAccessTokenProvider
    {
        /// <summary>
        /// Present login credentials that are required for the IRestClientAuthenticator implementation
        /// </summary>
        /// <returns>login credentials</returns>
        LoginCredentials Login();
    }
}
