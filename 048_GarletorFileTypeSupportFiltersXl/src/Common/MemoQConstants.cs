/*
 * Holds the string constants used for memoQ package handling: a file extension, names with an mq:
 * prefix and without one, and one default value, all as compile-time constants.
 */
namespace Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Common
{
    /// <summary>
    /// Constants specific to memoq package handling.
    /// </summary>
    internal static class MemoQConstants
    {
        /// <summary>
        /// Includes the leading dot.
        /// </summary>
        public const string MQXLZ_EXTENSION = ".mqxlz";

        public const string MAX_LENGTH_CHARS = "mq:maxlengthchars";
        /// <summary>
        /// Stored as text rather than a number, like every other constant here.
        /// </summary>
        public const string MIN_LENGTH_CHARS_VALUE = "0";

        public const string PERCENT = "mq:percent";
        public const string COMMIT_INFO = "commitinfo";
        public const string MATCHRATE = "matchrate";

        public const string COMMIT_INFO_TIMESTAMP = "timestamp";
        public const string COMMIT_INFO_USERNAME = "username";

        public const string LASTCHANGEDTIMESTAMP_ATTRIBUTE = "mq:lastchangedtimestamp";
        /// <summary>
        /// Unlike its neighbours, this is mixed case and has no prefix.
        /// </summary>
        public const string COMMIT_INFOS_FOUND = "CommitInfosFound";
        public const string COMMIT_INFOS = "mq:commitinfos";
        public const string ENDING_WS = "mq:endingws";
        public const string COMMIT_INFO_ROLE = "role";
        public const string STATUS_ATTRIBUTE = "mq:status";
        public const string PROPAGATED = "mq:propagated";
    }
}
