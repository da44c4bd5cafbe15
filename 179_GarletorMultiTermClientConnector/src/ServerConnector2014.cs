using Garletor.Enterprise2.MultiTerm.Client.IdentityModel;
using System;

namespace Garletor.MultiTerm.Client.Connectors
{
    /// <summary>
    /// Connector for the oldest server generation. The service path is fixed here rather than
    /// passed in, so both constructors always target the same endpoint and the version reported is
    /// always Groupshare2014.
    /// </summary>
    public class ServerConnector2014 : ServerConnector
    {
        /// <summary>
        /// Service contract path.
        /// </summary>
        public const String SERVICE_PATH = "/MultiTerm/MultiTermService";

        /// <summary>
        /// Initializes a new instance of the <see cref="ServerConnector2014"/> class.
        /// </summary>
        /// <param name="baseAddress">The base address of the service.</param>
        /// <param name="credentials">The user credentials.</param>
        /// <param name="useCompression">if set to <c>true</c> the connector will use SOAP compression.</param>
        public ServerConnector2014(String baseAddress, UserCredentials credentials, bool useCompression)
            : base(baseAddress, SERVICE_PATH, credentials, useCompression)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServerConnector2014"/> class.
        /// </summary>
        /// <param name="identityCache">The identity cache.</param>
        /// <param name="baseAddress">The base address of the service.</param>
        /// <param name="credentials">The user credentials.</param>
        /// <param name="useCompresion">if set to <c>true</c> the connector will use SOAP compression.</param>
        public ServerConnector2014(IdentityInfoCache identityCache, String baseAddress, UserCredentials credentials, bool useCompresion)
            : base(identityCache, baseAddress, SERVICE_PATH, credentials, useCompresion)
        {
        }

        /// <summary>
        /// Gets the server version.
        /// </summary>
        /// <value>
        /// The server version.
        /// </value>
        public override EServerVersion ServerVersion => EServerVersion.Groupshare2014;
    }
}
