namespace GARLETOR.ApiClientSDK.GS.Models.Terminology.Enums
{
    /// <summary>
    /// Direction of the search from the starting point.
    /// </summary>
    public enum TermSearchDirection
    {
        /// <summary>
        /// Search ascending(Less than).
        /// </summary>
        Asc = 0,

        /// <summary>
        /// Search descending(Greater than).
        /// </summary>
        Desc = 1
    }
}
