/*
 * Holds constants and helpers shared by a telemetry service and its clients: an instance id for
 * each installation, a pipe address and service name built from one version constant, the
 * assembly's major version, and a named-pipe binding. The instance id is read once from the
 * executable's appSettings. If it is missing, a new GUID is generated and saved back to that
 * config file so later runs reuse it.
 */
using System;
using System.Configuration;
using System.Net.Security;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;

using log4net;

namespace Garletor.Desktop.ProductTelemetrics.Common
{
    public static class Settings
    {
        public const string CompanyName = "GARLETOR";

        public const string ProductName = "ProductTelemetricsService";

        internal const string DataDirectory = "DataDirectory";

        private const string LocalAddress = @"net.pipe://localhost/Garletor/ProductTelemetrics/service/v{0}";

        private const string ProductTelemetrics = @"Garletor.ProductTelemetrics.v{0}";

        private const string ServiceVersion = "1";

        private const string InstanceIdKey = "InstanceId";

        private static readonly ILog Log = LogManager.GetLogger(typeof(Settings));

        private static readonly object AppConfigLocker = new object();

        /// <summary>
        /// Cache for InstanceId; null means the config has not been read yet.
        /// </summary>
        private static string _instanceId = null;

        public static string InstanceId
        {
            get
            {
                if (_instanceId == null)
                {
                	// Double-checked locking: the inner check stops a second thread that waited
                	// here from generating and saving another GUID.
                	lock (AppConfigLocker)
                	{
                		if (_instanceId == null)
                		{
                			_instanceId = ConfigurationManager.AppSettings[InstanceIdKey];

                			// A blank or whitespace value counts as missing, just like an absent
                			// key.
                			if (string.IsNullOrWhiteSpace(_instanceId))
                			{
                				_instanceId = Guid.NewGuid().ToString();
                				Log.InfoFormat("New InstanceId ({0}) created.", _instanceId);

                				var configFile =
                					ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

                				configFile.AppSettings.Settings.Add(InstanceIdKey, _instanceId);
                				configFile.Save();
                				Log.InfoFormat("The new InstanceId ({0}) is saved to config file.", _instanceId);
                			}
                		}
                	}
                }

                return _instanceId;
            }
        }

        public static string GetLocalAddress()
        {
            // Both this and GetServiceName fill {0} from ServiceVersion, so changing it moves both
            // together.
            return string.Format(LocalAddress, ServiceVersion);
        }

        public static string GetServiceName()
        {
            // With ServiceVersion "1" this gives Garletor.ProductTelemetrics.v1.
            return string.Format(Settings.ProductTelemetrics, ServiceVersion);
        }

        public static int GetMajorVersion()
        {
            var assemblyServiceClient = Assembly.GetAssembly(typeof(Settings));
            var nameServiceClient = assemblyServiceClient.GetName();
            return nameServiceClient.Version.Major;
        }

        public static Binding SetUpLocalBinding()
        {
            var httpBinding = new NetNamedPipeBinding(NetNamedPipeSecurityMode.Transport);
            // Messages on the pipe are both encrypted and signed.
            httpBinding.Security.Transport.ProtectionLevel = ProtectionLevel.EncryptAndSign;
            return httpBinding;
        }


    }
}
