namespace Garletor.TmService.Sdk
{
    /// <summary>
    /// Provides constants to be used when calling the TM Service REST API
    /// </summary>
    public static class TmServiceRestClientConstants
    {
        /// <summary>
        /// Default page size constant
        /// </summary>
        public const int PageSize = 25;
    }
}
