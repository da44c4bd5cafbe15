/*
 * Receives a batch of file or folder paths and reports success as a boolean.
 */
using System.Collections.Generic;

namespace Garletor.Desktop.Platform.WPF.Interfaces
{
	public interface IFileManager
	{
		bool AddFiles(List<string> paths);
	}
}
