/*
 * Disposable dialog for invalid Garletor assembly references: Init supplies the third-party plugin
 * and its references, and ShowDialog displays it over an owner window.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.Core.PluginFramework;

namespace Garletor.Desktop.Platform.PluginManagement
{
	public interface IInvalidGarletorAssemblyReferenceDialog : IDisposable
	{
		void Init(string thirdPartyPlugin, List<InvalidGarletorAssemblyReference> invalidReferences);
		DialogResult ShowDialog(IWin32Window owner);
	}
}
