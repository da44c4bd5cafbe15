namespace Garletor.MultiTerm.Client.Api
{
    /// <summary>
    /// When finding a matching index in a termbase, specifies what to do if the indices do not match exactly.
    /// </summary>
    public enum IndexMatchingType
    {
        /// <summary>
        /// The Headword Locale  and Cultural Label must exactly match.
        /// </summary>
        ExactLabel,

        /// <summary>
        /// If the Headword Locale and Cultural Label do not match, returns the nearest match.
        /// </summary>
        NearestLocale,

        /// <summary>
        /// If the Cultural Label does not match, returns all indexes in which the Headword Locale language matches.
        /// </summary>
        AllMatching
    }
}
