namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    /// <summary>
    /// Technical Scores Calculation Mode
    /// </summary>
    public enum RestMode
    {
        /// <summary>
        /// Assign
        /// </summary>
        Assign = 0,

        /// <summary>
        /// Add
        /// </summary>
        Add = 1,

        /// <summary>
        /// Substract
        /// </summary>
        Substract = 2
    }
}
