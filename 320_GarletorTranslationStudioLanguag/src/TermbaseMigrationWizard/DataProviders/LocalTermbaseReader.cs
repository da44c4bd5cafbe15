using System;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.DataProviders
{
	/// <summary>
	/// Opens a local termbase file through the terminology provider that the program's terminology API finds for
	/// its file address.
	/// </summary>
	public class LocalTermbaseReader : ILocalTermbaseReader
	{
		private const string FileBasedTermbaseUriScheme = "sdltb.file";

		public ITerminologyProvider ReadTerminologyProvider(string filePath)
		{
			var uri = new Uri(FileBasedTermbaseUriScheme + "://" + filePath.Replace("#", "%23"));
			var provider = TerminologyProviderManager.Instance.GetTerminologyProvider(uri);
			if (!provider.IsInitialized)
			{
				provider.Initialize();
			}
			return provider;
		}
	}
}
