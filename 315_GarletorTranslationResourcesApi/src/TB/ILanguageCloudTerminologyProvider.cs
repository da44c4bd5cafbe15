using System;

namespace Garletor.TranslationResourcesApi.TB
{
	/// <summary>
	/// Terminology provider addressed by a URI that can be set.
	/// </summary>
	public interface ILanguageCloudTerminologyProvider : ITerminologyMarkupProvider, IMultipleTerminologyProvider
	{
		/// <summary>
		/// The Uri of the Language Cloud terminology provider.
		/// </summary>
		Uri TerminologyProviderUri { get; set; }
	}
}
