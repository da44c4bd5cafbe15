/*
 * Executes a command on typed data together with a message string.
 */
namespace Garletor.Desktop.Platform.Implementation
{
	internal interface IResourceLoggingCommandExecuter<TCommandData>
	{
		void ExecuteWithResourceLogging( TCommandData commandData, string message );
	}
}
