using System.ServiceModel.Security;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.ProjectApi
{
    /// <summary>
    /// Various utility methods that make it easier to work with server-based translation memories.
    /// Use in conjunction with the MideLix Translation Memory API methods and classes.
    /// </summary>
    public static class ServerBasedTranslationMemoryUtil
    {
        /// <summary>
        /// Tests a permission, taking into account dependencies, so for instance when the "tm.view"
        /// permission fails then all permissions will fail.
        /// </summary>
        /// <param name="serverBasedTm">The translation memory.</param>
        /// <param name="permission">The permission.</param>
        /// <returns>True if the permission is granted, false otherwise.</returns>
        public static bool HasPermission(ServerBasedTranslationMemory serverBasedTm, string permission)
        {
            // The try covers the whole dependency chain, so a denial thrown by any recursive check
            // turns the overall answer into false.
            try
            {
                // The permission itself is checked first, and only then its prerequisites, so a
                // refused permission never triggers further server calls.
                if (!serverBasedTm.HasPermission(permission))
                {
                    return false;
                }

                // Each case recurses into the permissions it depends on, so a failing "tm.view"
                // makes every permission that depends on it fail too.
                switch (permission)
                {
                    case "tm.add":
                    case "tm.edit":
                        //needs view permission
                        return HasPermission(serverBasedTm, "tm.view");
                    case "tm.delete":
                        //needs edit permission
                        return HasPermission(serverBasedTm, "tm.edit");
                    case "tm.readtu":
                        //needs view permission
                        return HasPermission(serverBasedTm, "tm.view");
                    case "tm.writetu":
                    case "tm.exporttu":
                        //needs read permission
                        return HasPermission(serverBasedTm, "tm.readtu");
                    case "tm.deletetu":
                    case "tm.importtu":
                    case "tm.batchedittu":
                        //needs write permission
                        return HasPermission(serverBasedTm, "tm.writetu");
                    // Both branches recurse, so "tm.batchdeletetu" also ends up requiring
                    // "tm.writetu", "tm.readtu" and "tm.view".
                    case "tm.batchdeletetu":
                        //needs delete and batch edit permissions
                        return HasPermission(serverBasedTm, "tm.deletetu") &&
                               HasPermission(serverBasedTm, "tm.batchedittu");
                    case "tm.reindextu":
                        //needs edit and write permission
                        return HasPermission(serverBasedTm, "tm.edit") &&
                               HasPermission(serverBasedTm, "tm.writetu");
                }

                // A permission string not listed above counts as granted once the server grants
                // the permission itself.
                return true; //only for policies we currently don't know of.
            }
            catch (SecurityAccessDeniedException)
            {
                // A denial is reported as false instead of as an exception.
                return false;
            }
        }
    }
}
