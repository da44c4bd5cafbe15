/*
 * Formats a message together with resource usage of one process or of several.
 */
using System.Collections.Generic;

namespace Garletor.Desktop.Platform.OS
{
	public interface IResourcesFormatter
	{
		string FormatResourcesFor(IProcessAdapter process, string message);
		string FormatResourcesFor(IEnumerable<IProcessAdapter> processes, string message);
	}
}
