using System;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    /// <summary>
    /// An enumeration of Context Types.
    /// </summary>
    /// <remarks>
    /// This identifies the type of the TMO Context.
    /// </remarks>
    public enum ContextType
    {
        /// <summary>
        /// The Context Type is not known.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Match Context.
        /// </summary>
        MatchContext = 1,

        /// <summary>
        /// Abbreviation Exception.
        /// </summary>
        AbbreviationException = 2,

        /// <summary>
        /// Ordinal Follower Exception.
        /// </summary>
        OrdinalFollowerException = 3,

        /// <summary>
        /// Lowercase Follower Exception.
        /// </summary>
        LowercaseFollowerException = 4,

        /// <summary>
        /// Exceptions.
        /// </summary>
        OtherException = 5,

        /// <summary>
        /// Other.
        /// </summary>
        Other = 6,
    }
}
