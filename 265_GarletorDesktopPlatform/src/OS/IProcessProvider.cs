/*
 * Returns process adapters for all processes or for the current process.
 */
using System.Collections.Generic;

namespace Garletor.Desktop.Platform.OS
{
	public interface IProcessProvider
	{
		IEnumerable<IProcessAdapter> GetAllProcesses();
		IProcessAdapter GetCurrentProcess();
	}
}
