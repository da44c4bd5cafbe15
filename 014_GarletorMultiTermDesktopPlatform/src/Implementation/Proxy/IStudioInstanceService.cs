/*
 * WCF service contract with three operations, ping, activate and process a command line, matching
 * the client-side proxy's calls; CommandLineArguments crosses the process boundary by
 * serialization.
 */
using System.ServiceModel;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Proxy
{
    [ServiceContract]
    internal interface IStudioInstanceService
    {
        [OperationContract]
        void Ping();

        [OperationContract]
        void Activate();

        [OperationContract]
        void ProcessCommandLine(CommandLineArguments commandLine);
    }
}
