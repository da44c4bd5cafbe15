/*
 * Creates the dialog that reports a third-party plugin's invalid Garletor assembly references,
 * given the plugin name and the reference list.
 */
using System.Collections.Generic;
using Garletor.Core.PluginFramework;

namespace Garletor.Desktop.Platform.PluginManagement
{
	public interface IInvalidAssemblyReferenceDialogFactory
	{
		IInvalidGarletorAssemblyReferenceDialog CreateDialog(string thirdPartyPlugin, List<InvalidGarletorAssemblyReference> invalidGarletorAssemblyReferences);
	}
}
