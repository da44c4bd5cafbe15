/*
 * Supplies the PostgreSQL pieces that the base upgrader calls into: Npgsql connections and
 * commands, the current version read from the parameters table, splitting a script into batches,
 * and the list of script resource names. Script names come from an embedded XML document and are
 * qualified with the Pgsql resource namespace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using Npgsql;

namespace Garletor.Core.TM.Upgrade
{
    /// <summary>
    /// Encapsulates the database upgrade process.
    /// </summary>
    public class PgsqlDatabaseUpgrader : DatabaseUpgrader
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PgsqlDatabaseUpgrader"/> class.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        public PgsqlDatabaseUpgrader(string connectionString) :
            base(connectionString)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PgsqlDatabaseUpgrader"/> class.
        /// </summary>
        /// <param name="settings">The settings.</param>
        public PgsqlDatabaseUpgrader(DatabaseUpgraderSettings settings) :
            base(settings)
        {
        }

        #endregion


        #region Internal Constants

        private const string _prefix = "Garletor.Core.TM.Upgrade.Pgsql.tmserver-pgsql-";
        /// <summary>
        /// Major and patch are 0 or have no leading zero, minor is required, patch is optional, and
        /// optional pre-release and build parts follow '-' and '+'; e.g. "2.1" matches with an
        /// empty patch group. PgsqlTools renames these groups by text replacement, so the group
        /// names matter.
        /// </summary>
        internal const string _versionExpression = "(?<major>[0]|[1-9]+[0-9]*)(\\.(?<minor>[0-9]+[0-9]*))(\\.(?<patch>[0]|[1-9]+[0-9]*))?(\\-(?<pre>[0-9A-Za-z\\-\\.]+))?(\\+(?<build>[0-9A-Za-z\\-\\.]+))?";

        #endregion


        #region Protected Methods

        protected override string Prefix => _prefix;
        protected override string VersionExpression => _versionExpression;


        protected override DbCommand CreateCommand(string commandText, DbConnection connection)
        {
            // The cast requires a connection made by CreateConnection; any other DbConnection type
            // throws InvalidCastException.
            return new NpgsqlCommand(commandText, (NpgsqlConnection)connection);
        }

        protected override DbConnection CreateConnection(string connectionString)
        {
            return new NpgsqlConnection(connectionString);
        }
        
        protected override string GetCurrentVersionString()
        {
            // Each call opens its own connection, which is disposed when the method returns.
            using (DbConnection conn = CreateConnection(Settings.ConnectionString))
            {
                conn.Open();
                
                using (DbCommand command = CreateCommand($"SELECT value FROM parameters WHERE name='Version'", conn))
                {
                    object result = command.ExecuteScalar();

                    // ExecuteScalar yields null when no row named 'Version' exists.
                    if (result == null)
                    {   
                        throw new DatabaseUpgradeException("Version value not found in parameters table");
                    }
                    
                    return result.ToString();
                }
            }
        }

        protected override IEnumerable<string> GetScriptCommands(string script)
        {
            // Only CRLF-preceded "GO" splits, so "A\r\nGO\r\nB" gives "A" and "\r\nB".
            // RemoveEmptyEntries drops the empty piece a trailing separator would leave.
            return script.Split(new string[] { "\r\nGO" }, StringSplitOptions.RemoveEmptyEntries);
        }

        protected internal override IEnumerable<string> GetScriptNames()
        {
            return GetScriptNamesFromDocument("Garletor.Core.TM.Upgrade.Pgsql.tmserver-pgsql-upgrade-scripts.xml").Select(scriptName => $"Garletor.Core.TM.Upgrade.Pgsql.{scriptName}");
        }

        #endregion


        #region Public Methods

        /// <summary>
        /// Upgrades the database to the latest available version.
        /// </summary>
        /// <exception cref="DatabaseUpgradeException">Version value not found in parameters table</exception>
        public override void Upgrade()
        {
            // Delegates to the base overload, passing null.
            this.Upgrade(null);
        }

        #endregion  
    }
}
