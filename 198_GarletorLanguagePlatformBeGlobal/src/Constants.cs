namespace Garletor.LanguagePlatform.BeGlobalCommunity
{
    /// <summary>
    /// Community specific constants
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Has to match the application id on the service side.
        /// </summary>
        public const string AppId = "1";//We should use this only, should not be modified unless changed on BeGlobalCommunity side
        public const string AppApiKey = "YOUR_APP_API_KEY";
        /// <summary>
        /// Base address of the community API, set by the service.
        /// </summary>
        public const string CommumityApiNamespace = "https://communityapi.translation-service.example/v1"; //We should use this only, should not be modified unless changed on BeGlobalCommunity side

        //Additional response fields from BeGlobal
        public const string FreeDailyWordsLimitExceeded = "2004";
        /// <summary>
        /// Reply codes for the free daily limits on words, bytes and translations.
        /// </summary>
        public const string FreeDailyBytesLimitExceeded = "2005";
        public const string FreeDailyTranslationsLimitExceeded = "2006";

        /// <summary>
        /// Times are in milliseconds: 10 * 1000 is 10 seconds.
        /// </summary>
        public static readonly int DefaultSegmentTranslationTimeout = 10 * 1000; // 10 seconds
        public static readonly int DefaultWaitTimeBetweenJobStatusQueries = 100; // .1 second
        public static readonly int InitialWaitTimeBeforeJobStatusQueryPerSegment = 250; // .25 second
    }
}
