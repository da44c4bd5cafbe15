namespace GARLETOR.ApiClientSDK.GS
{
    /// <summary>
    /// Enum for service location or deployment type to determine the authentication method to use
    /// </summary>
    public enum ServiceLocation
    {
        /// <summary>
        /// cloud deployment
        /// </summary>
        Cloud,
        /// <summary>
        /// premise deployment
        /// </summary>
        OnPremise
    }
}
