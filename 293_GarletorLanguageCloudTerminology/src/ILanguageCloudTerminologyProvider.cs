/*
 * Combines several terminology provider interfaces and IDisposable into one contract, adding a
 * settable provider address and a read-only sharing service.
 */
using System;
using Garletor.LanguageCloud.TerminologyProvider.Service;
using Garletor.TranslationResourcesApi.TB;

namespace Garletor.LanguageCloud.TerminologyProvider
{
	public interface ILanguageCloudTerminologyProvider : ITerminologyMarkupProvider, ITerminologyProvider, IDisposable, Garletor.Terminology.TerminologyProvider.Core.IConnectionAwareTerminologyProvider, IMultipleTerminologyProvider
	{
		Uri TerminologyProviderUri { get; set; }
		SharingService SharingService { get; }
	}
}
