/*
 * Adds a list of file paths and reports the outcome as a bool.
 */
using System.Collections.Generic;

namespace Garletor.Platform.UI.Interfaces
{
	public interface IFileManager
	{
		bool AddFiles(List<string> paths);
	}
}
