namespace Garletor.TmService.Sdk
{
    /// <summary>
    /// Specifies service locations
    /// </summary>
    public enum ServiceLocation
    {
        /// <summary>
        /// Service is located in the cloud
        /// </summary>
        Cloud,

        /// <summary>
        /// Service is located on premise
        /// </summary>
        OnPremise
    }
}
