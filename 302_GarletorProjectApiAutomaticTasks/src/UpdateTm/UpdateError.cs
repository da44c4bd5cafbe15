namespace Garletor.ProjectApi.AutomaticTasks.UpdateTm
{
    /// <summary>
    /// A segment the memory did not take when it was updated: why, and where the segment came from.
    /// </summary>
    internal class UpdateError
    {
        public string ErrorMessage { get; set; }

        public string TranslatableFilename { get; set; }

        /// <summary>
        /// The segment's source as plain text.
        /// </summary>
        public string SourceSegment { get; set; }
    }
}
