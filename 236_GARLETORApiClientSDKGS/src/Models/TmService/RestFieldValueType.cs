namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    /// <summary>
    /// Values are implicit, 0 for Unknown upward, so member order defines the numbers.
    /// </summary>
    public enum RestFieldValueType
    {
        /// <summary>
        /// Field value type is unknown.
        /// </summary>
        Unknown,
        /// <summary>
        /// A string with a single value.
        /// </summary>
        SingleString,
        /// <summary>
        /// A string with multiple values.
        /// </summary>
        MultipleString,
        DateTime,
        SinglePicklist,
        MultiplePicklist,
        Integer
    }
}
