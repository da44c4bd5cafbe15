using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Garletor.Core.TM.Upgrade
{
    /// <summary>
    /// Brings a translation memory database up to date by running, in order, the upgrade scripts embedded in this
    /// assembly. A script's resource name reads Prefix + "FROM-TO.sql"; it runs when the database stands at FROM and
    /// leaves it at TO (the script itself records the new version).
    /// </summary>
    public abstract class DatabaseUpgrader
    {
        protected DatabaseUpgrader(string connectionString)
            : this(new DatabaseUpgraderSettings { ConnectionString = connectionString })
        {
        }

        protected DatabaseUpgrader(DatabaseUpgraderSettings settings)
        {
            Settings = settings ?? throw new ArgumentNullException(nameof(settings));
        }

        public DatabaseUpgraderSettings Settings { get; }

        /// <summary>
        /// The resource name every upgrade script starts with.
        /// </summary>
        protected abstract string Prefix { get; }

        /// <summary>
        /// A version pattern with the groups major, minor, patch, pre and build.
        /// </summary>
        protected abstract string VersionExpression { get; }

        protected abstract DbCommand CreateCommand(string commandText, DbConnection connection);

        protected abstract DbConnection CreateConnection(string connectionString);

        protected abstract string GetCurrentVersionString();

        /// <summary>
        /// The commands of a script, run one after another.
        /// </summary>
        protected abstract IEnumerable<string> GetScriptCommands(string script);

        /// <summary>
        /// The resource names of the upgrade scripts.
        /// </summary>
        protected internal abstract IEnumerable<string> GetScriptNames();

        /// <summary>
        /// Upgrades to the latest version the scripts reach.
        /// </summary>
        public abstract void Upgrade();

        /// <summary>
        /// The version the database stands at.
        /// </summary>
        public Version GetCurrentVersion()
        {
            var text = GetCurrentVersionString();
            var match = new Regex("^" + VersionExpression + "$", RegexOptions.None, TimeSpan.FromSeconds(5)).Match(text.Trim());
            if (!match.Success || !ParseVersionMatches(match.Groups["major"], match.Groups["minor"], match.Groups["patch"], out var version))
            {
                throw new DatabaseUpgradeException($"Database version '{text}' is not a version number");
            }
            return version;
        }

        /// <summary>
        /// Runs, from the database's version on, each script that starts where the last one ended, up to the target
        /// version (no limit when null). Each script runs in one transaction. Throws DatabaseUpgradeException when
        /// the scripts do not lead from the database's version to the target.
        /// </summary>
        public virtual void Upgrade(Version targetVersion)
        {
            var current = GetCurrentVersion();
            var scripts = new List<(Version from, Version to, string name)>();
            foreach (var name in GetScriptNames())
            {
                if (!ScriptVersionsFromScriptName(name, out var from, out var to))
                {
                    throw new DatabaseUpgradeException($"Unable to extract script versions from script name: {name}");
                }
                scripts.Add((from, to, name));
            }

            foreach (var script in scripts.OrderBy(s => s.from))
            {
                if (script.from < current)
                {
                    continue;
                }
                if (targetVersion != null && script.to > targetVersion)
                {
                    break;
                }
                if (script.from != current)
                {
                    throw new DatabaseUpgradeException($"No upgrade script leads from version {current}; the next starts at {script.from}");
                }
                RunScript(ReadScript(script.name));
                current = script.to;
            }

            if (targetVersion != null && current < targetVersion)
            {
                throw new DatabaseUpgradeException($"The upgrade scripts end at version {current}, before {targetVersion}");
            }
        }

        /// <summary>
        /// The script names listed in an embedded document: the text of each of its Script elements.
        /// </summary>
        protected IEnumerable<string> GetScriptNamesFromDocument(string resourceName)
        {
            using (var stream = typeof(DatabaseUpgrader).Assembly.GetManifestResourceStream(resourceName))
            {
                if (stream == null)
                {
                    throw new DatabaseUpgradeException($"Upgrade script list {resourceName} not found");
                }
                return XDocument.Load(stream).Root.Elements("Script").Select(e => e.Value.Trim()).ToList();
            }
        }

        /// <summary>
        /// Reads FROM and TO from a script name Prefix + "FROM-TO.sql"; false when the name has another form.
        /// </summary>
        internal bool ScriptVersionsFromScriptName(string name, out Version fromVersion, out Version toVersion)
        {
            fromVersion = null;
            toVersion = null;
            var toExpression = VersionExpression.Replace("major", "majorTo")
                                                .Replace("minor", "minorTo")
                                                .Replace("patch", "patchTo")
                                                .Replace("pre", "preTo")
                                                .Replace("build", "buildTo");
            var expression = "^" + Regex.Escape(Prefix) + VersionExpression + "-" + toExpression + "\\.sql$";
            var match = new Regex(expression, RegexOptions.None, TimeSpan.FromSeconds(5)).Match(name);
            return match.Success
                && ParseVersionMatches(match.Groups["major"], match.Groups["minor"], match.Groups["patch"], out fromVersion)
                && ParseVersionMatches(match.Groups["majorTo"], match.Groups["minorTo"], match.Groups["patchTo"], out toVersion);
        }

        /// <summary>
        /// Major, minor and patch (0 when absent) as a version; false when a number does not parse.
        /// </summary>
        internal bool ParseVersionMatches(Group major, Group minor, Group patch, out Version version)
        {
            version = null;
            int patchValue = 0;
            if (!int.TryParse(major.Value, out var majorValue) || !int.TryParse(minor.Value, out var minorValue)
                || (patch.Success && !int.TryParse(patch.Value, out patchValue)))
            {
                return false;
            }
            version = new Version(majorValue, minorValue, patchValue);
            return true;
        }

        private string ReadScript(string name)
        {
            using (var stream = typeof(DatabaseUpgrader).Assembly.GetManifestResourceStream(name))
            {
                if (stream == null)
                {
                    throw new DatabaseUpgradeException($"Upgrade script {name} not found");
                }
                using (var reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        private void RunScript(string script)
        {
            using (var connection = CreateConnection(Settings.ConnectionString))
            {
                connection.Open();
                using (var transaction = connection.BeginTransaction())
                {
                    foreach (var commandText in GetScriptCommands(script).Where(c => !string.IsNullOrWhiteSpace(c)))
                    {
                        using (var command = CreateCommand(commandText, connection))
                        {
                            command.Transaction = transaction;
                            command.CommandTimeout = Settings.TimeoutSeconds;
                            command.ExecuteNonQuery();
                        }
                    }
                    transaction.Commit();
                }
            }
        }
    }
}
