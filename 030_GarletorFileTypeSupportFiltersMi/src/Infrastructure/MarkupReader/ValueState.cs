namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader
{
    /// <summary>
    /// states for value portion of attribute.
    /// </summary>
    public enum ValueState
    {
        /// <summary>
        /// before value
        /// </summary>
        Before,
        /// <summary>
        /// reading value
        /// </summary>
        InValue,
        /// <summary>
        /// at end of value
        /// </summary>
        Ended
    } //ValueState
}
