/*
 * Gathers memoQ XLIFF names: the .mqxlz file extension, mq:-prefixed attribute names, unprefixed
 * names used inside commit info entries, and one default length value.
 */
namespace Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Common
{
    internal static class MemoQConstants
    {
        public const string MQXLZ_EXTENSION = ".mqxlz";
    	public const string MAX_LENGTH_CHARS = "mq:maxlengthchars";
		/// <summary>
		/// Held as a string like every other constant here, so it can be written directly as
		/// attribute text.
		/// </summary>
		public const string MIN_LENGTH_CHARS_VALUE = "0";

		public const string PERCENT = "mq:percent";
    	/// <summary>
    	/// Commitinfo, matchrate and the timestamp, username and role names lack the mq: prefix
    	/// that the other names carry.
    	/// </summary>
    	public const string COMMIT_INFO = "commitinfo";
    	public const string MATCHRATE = "matchrate";

    	public const string COMMIT_INFO_TIMESTAMP = "timestamp";
    	public const string COMMIT_INFO_USERNAME = "username";
    	public const string LASTCHANGEDTIMESTAMP_ATTRIBUTE = "mq:lastchangedtimestamp";
		/// <summary>
		/// CommitInfosFound has neither a prefix nor the lowercase form of its neighbours.
		/// </summary>
		public const string COMMIT_INFOS_FOUND = "CommitInfosFound";
		public const string COMMIT_INFOS = "mq:commitinfos";
		public const string ENDING_WS = "mq:endingws";
		public const string COMMIT_INFO_ROLE = "role";
		public const string STATUS_ATTRIBUTE = "mq:status";
		public const string PROPAGATED = "mq:propagated";
		public const string MINOR_VERSIONS = "mq:minorversions";
		public const string STARTING_WS = "mq:startingws";
		public const string NO_SPLIT_JOINS = "mq:nosplitjoins";
    	public const string ORIGINAL_SOURCE = "mq:originalsource";

	}
}
