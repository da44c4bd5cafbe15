/*
 * Lists the publicly available terminology provider factories, WinForms UIs and viewer WinForms
 * UIs, each returned as a List.
 */
using System.Collections.Generic;

namespace Garletor.TranslationResourcesApi.TB
{
	public interface ITerminologyProviderBuilder
	{
		List<ITerminologyProviderFactory> GetPublicTerminologyProviderFactories();

		List<ITerminologyProviderWinFormsUI> GetPublicTerminologyProviderWinFormsUIs();

		List<ITerminologyProviderViewerWinFormsUI> GetPublicTerminologyProviderViewerWinFormsUIs();
	}
}
