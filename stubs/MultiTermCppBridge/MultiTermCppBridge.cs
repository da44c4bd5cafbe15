// Stand-in for the terminology engine's native entry bridge (a mixed-mode assembly over the engine that isn't here):
// the entry merging and transaction stamping its callers use. The engine is not installed here, so every call fails
// with "class not registered", as on a machine without it.
using System.Runtime.InteropServices;

namespace MultiTermCppBridge
{
    public static class MultiTermCppBridge
    {
        /// <summary>Merges the items of one entry (XML) into another by the termbase's schema, for the given user.</summary>
        public static void MergeItems(ref string items, string itemsToMerge, string schema, string user, bool withTransactions)
        {
            throw NotInstalled();
        }

        /// <summary>Stamps the entry (XML) with a modification by the user.</summary>
        public static void AddTransactionUserInfo(string user, ref string items)
        {
            throw NotInstalled();
        }

        private static COMException NotInstalled()
        {
            return new COMException("The terminology engine's entry bridge is not available: class not registered.",
                unchecked((int)0x80040154));
        }
    }
}
