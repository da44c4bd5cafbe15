namespace GARLETOR.ApiClientSDK.GS.Models
{
    /// <summary>
    /// ProjectPhaseId links the file to a project phase, and Order gives the phase's position in
    /// that project.
    /// </summary>
    public class FilePhase
    {
        /// <summary>
        /// Gets or sets project phaseId
        /// </summary>
        public int ProjectPhaseId { get; set; }
        /// <summary>
        /// Gets or sets name
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Gets or sets custom name
        /// </summary>
        public string CustomName { get; set; }
        /// <summary>
        /// Gets or sets description
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// Gets or sets order
        /// </summary>
        public int Order { get; set; }
    }
}
