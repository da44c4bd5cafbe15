/*
 * Supplies a constant username, so output does not depend on the logged-in account.
 */
namespace Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Common
{
    internal class TestCurrentUsernameProvider : ICurrentUsernameProvider
    {
        public string GetCurrentUsername()
        {
            return "Baseline Test";
        }
    }
}
