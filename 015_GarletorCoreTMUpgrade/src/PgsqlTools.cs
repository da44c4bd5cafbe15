using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace Garletor.Core.TM.Upgrade
{
    internal static class PgsqlTools
    {
        // Produce a list of tuples that correspond to pgsql script files found
        // in the specified directory.
        //
        // Each tuple consists of
        // 1. The lower script version number
        // 2. The higher version number
        // 3. The script file's contents
        //
        // The returned list is sorted by lower version number
        //
        public static List<(Version, Version, string)> GetPgsqlScriptVersions(string dir)
        {
            // Only used to parse file names, so it is built without a connection string.
            var databaseUpgrader = new PgsqlDatabaseUpgrader((string)null);
            var versions = new List<(Version, Version, string)>();
            foreach (var pth in Directory.EnumerateFiles(dir, "*.sql"))
            {
                var fname = Path.GetFileName(pth);
                // The parser expects the full resource-style name, so the resource namespace is
                // prepended to the bare file name.
                fname = $"Garletor.Core.TM.Upgrade.Pgsql.{fname}";
                var isValidName = databaseUpgrader.ScriptVersionsFromScriptName(fname, out var fromVersion, out var toVersion);
                if (!isValidName)
                {
                    throw new DatabaseUpgradeException($"Unable to extract script versions from filename: {fname}");
                }
                // Equal versions are accepted; only a backwards range is rejected.
                if (fromVersion > toVersion)
                {
                    throw new DatabaseUpgradeException($"Unexpected version ordering, from = {fromVersion}, to = {toVersion}");
                }

                var contents = File.ReadAllText(Path.Combine(dir, Path.GetFileName(pth)));
                var tple = (fromVersion, toVersion, contents);

                versions.Add(tple);
            }
            // Sorting by the lower version lets the loop below check that each script ends where
            // the next one starts.
            versions.Sort((a, b) => a.Item1.CompareTo(b.Item1));
            for (var idx = 1; idx < versions.Count; ++idx)
            {
                // Requires an unbroken chain, e.g. 1.0→1.1 followed by 1.1→1.2; a gap or overlap
                // such as 1.0→1.1 then 1.2→1.3 throws.
                if (versions[idx - 1].Item2 != versions[idx].Item1)
                {
                    throw new DatabaseUpgradeException($"Discontiguous upgrade script list, jumps from {versions[idx-1].Item2} to {versions[idx].Item1}");
                }
            }
            return versions;
        }

        // Produce a list of tuples that correspond to pgsql cleanup script files
        // found in the specified directory.
        //
        // Each tuple consists of
        // 1. The upgraded-to script version number
        // 2. The script file's contents
        //
        // The returned list is sorted by (lower) version number.
        //
        public static List<(Version, string)> GetPgsqlCleanupScriptVersions(string dir)
        {
            var versions = new List<(Version, string)>();

            foreach (var path in Directory.EnumerateFiles(dir, "*.sql"))
            {
                var fname = Path.GetFileName(path);
                var isValidName = ScriptVersionsFromCleanupName(fname, out var toVersion);
                if (!isValidName)
                {
                    throw new DatabaseUpgradeException($"Unable to extract script version from cleanup script name: {fname}");
                }

                var contents = File.ReadAllText(Path.Combine(dir, Path.GetFileName(path)));
                var tple = (toVersion, contents);

                versions.Add(tple);
            }
            // Cleanup scripts are only ordered by version; unlike upgrade scripts, gaps and
            // duplicate versions are not checked.
            versions.Sort((a, b) => a.Item1.CompareTo(b.Item1));

            return versions;
        }

        // PGSQL cleanup script has a form: tmserver-pgsql-X-cleanup.sql
        // where X is a version up to which cleanup must be performed
        private static bool ScriptVersionsFromCleanupName(string name, out Version toVersion)
        {
            var versionExpression = PgsqlDatabaseUpgrader._versionExpression;
            toVersion = null;

            // Group names are suffixed with "To" so the names read by the code below exist in the
            // pattern.
            var fullVersionExpression = versionExpression.Replace("major", "majorTo")
                                                         .Replace("minor", "minorTo")
                                                         .Replace("patch", "patchTo")
                                                         .Replace("pre",   "preTo")
                                                         .Replace("build", "buildTo");

            // The dot before "sql" is unescaped, so it matches any character in that position.
            var expression = "^tmserver-pgsql-" + fullVersionExpression + "-cleanup.sql$";
            // The five-second timeout bounds regex matching time on unusual file names.
            var regex = new Regex(expression, RegexOptions.None, TimeSpan.FromSeconds(5));
            var match = regex.Match(name);

            if (!match.Success)
            {
                // filename does not match so we cannot extract version numbers from it
                return false;
            }

            var toMajorVersion = match.Groups["majorTo"];
            var toMinorVersion = match.Groups["minorTo"];
            // Pre-release and build groups are matched but not passed on, so they do not affect
            // the parsed version.
            var toPatchVersion = match.Groups["patchTo"];

            var dummy = new PgsqlDatabaseUpgrader((string)null);

            return dummy.ParseVersionMatches(toMajorVersion, toMinorVersion, toPatchVersion, out toVersion);
        }
    }
}
