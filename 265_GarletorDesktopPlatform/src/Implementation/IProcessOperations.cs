/*
 * Gives callers restart and close operations that take and return nothing.
 */
namespace Garletor.Desktop.Platform.Implementation
{
	public interface IProcessOperations
	{
		void Restart();
		void Close();
	}
}
