/*
 * Builds and splits termbase paths that join a server name and a termbase name with a fixed
 * delimiter.
 */
using System;

namespace Garletor.ProjectAutomation.FileBased
{
    internal static class TermbaseUtilities
    {
        private const string ServerPathDelimiter = @"\%\";

        public static string GetPathFromServerName(string serverName, string name)
        {
            return serverName + ServerPathDelimiter + name;
        }

        public static string GetTermbaseNameFromServerPath(string path)
        {
            string[] splitPath = path.Split(new[] { ServerPathDelimiter }, StringSplitOptions.None);

            // With server "srv" and name "tb" the path is srv\%\tb, which splits into [srv, tb]. A
            // path without the delimiter yields one element, so indexing throws.
            return splitPath[1];
        }
    }
}
