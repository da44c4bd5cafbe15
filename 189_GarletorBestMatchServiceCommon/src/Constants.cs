namespace Garletor.BestMatchService.Common
{
    /// <summary>
    /// Values shared by the Language Cloud clients.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// The error code of a call refused because the studio is offline.
        /// </summary>
        public static readonly string Offline = "Offline";
    }
}
