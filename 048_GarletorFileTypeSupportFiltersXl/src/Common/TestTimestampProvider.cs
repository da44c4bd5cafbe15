/*
 * Supplies a fixed timestamp string, so every call returns the same value on every run.
 */
namespace Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Common
{
    internal class TestTimestampProvider : ITimestampProvider
    {
        public string GetTimestamp()
        {
            return "2012-11-22T14:33:33Z";
        }
    }
}
