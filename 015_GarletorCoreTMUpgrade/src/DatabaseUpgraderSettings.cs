using System.IO.Compression;
using System.Data.Common;
using static System.Net.Mime.MediaTypeNames;

namespace Garletor.Core.TM.Upgrade
{
    /// <summary>
    /// Settings consumed by the upgrader; TimeoutSeconds defaults to 30 when not set.
    /// </summary>
    public class DatabaseUpgraderSettings
    {
        /// <summary>
        /// Gets or sets the connection string.
        /// </summary>
        /// <value>The connection string.</value>
        public string ConnectionString { get; set; }

        /// <summary>
        /// Gets or sets the timeout.
        /// </summary>
        /// <value>The timeout.</value>
        public int TimeoutSeconds { get; set; } = 30;
    }
}
