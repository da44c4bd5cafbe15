using System.ServiceModel;
using Garletor.Platform.Interfaces.CommandLine;

namespace Garletor.Desktop.Platform.Implementation.Proxy
{
	/// <summary>
	/// Represents a WCF service contract between the startup instance and the 
	/// subsequent instances started.
	/// </summary>
	[ServiceContract]
	internal interface IStudioInstanceService
	{
		/// <summary>
		/// Sends a ping message - used to retrieve the endpoint of the primary instance.
		/// </summary>
		[OperationContract]
		void Ping();

		/// <summary>
		/// Activates the current Studio instance.
		/// </summary>
		[OperationContract]
		void Activate();

		/// <summary>
		/// Passes command-line arguments to the current Studio instance.
		/// </summary>
		/// <param name="commandLine"></param>
		[OperationContract]
		void ProcessCommandLine(CommandLineArguments commandLine);
	}
}
