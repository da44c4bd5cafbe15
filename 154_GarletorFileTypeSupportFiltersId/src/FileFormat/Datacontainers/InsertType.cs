namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// Represents insert types
    /// </summary>
    public enum InsertType
    {
        /// <summary>
        /// Unknown is first, so an unassigned InsertType defaults to it.
        /// </summary>
        Unknown,
        /// <summary>
        /// Insert type processing instruction
        /// </summary>
        ProcessingInstruction,
        /// <summary>
        /// Insert type text
        /// </summary>
        Text
    }
}
