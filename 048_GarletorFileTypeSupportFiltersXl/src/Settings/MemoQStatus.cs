/*
 * Nine MemoQ segment statuses, with default values 0 through 8 in the order declared.
 */
namespace Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Settings
{
    public enum MemoQStatus
    {
        PreTranslated, NotStarted, Translated, Edited, Confirmed, Proofread, AssembledFromFragments, Reviewer1Confirmed, Rejected
    }
}
