namespace Garletor.TranslationStudio.Common.Licencing
{
    /// <summary>
    /// Status codes returned by network management calls; only the values this code checks are
    /// listed.
    /// </summary>
    internal enum NetApiStatus
    {
        /// <summary>
        /// The call succeeded.
        /// </summary>
        Success = 0,

        /// <summary>
        /// Domain controller is not found or not available.
        /// </summary>
        DCNotFound = 2453
    }
}
