/*
 * Job states in an order JobStatus relies on: Done and every later value count as terminal.
 */
namespace Garletor.LanguagePlatform.BeGlobalCommunity.Data
{
    public enum JobState
    {
        Init = 0,
        Ready,
        Translating,
        Uploading,
        Transforming,
        Downloadingurl,
        Done,
        Cancelling,
        Failed,
        Terminated,
        Deleting
    }
}
