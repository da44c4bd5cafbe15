using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.TranslationMemory;
using Garletor.TranslationStudio.Common.Licensing;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
	/// <summary>
	/// Asks the licence whether the project may be opened (its type, and for a document opened in place its memories).
	/// </summary>
	internal class TranslationLicenseChecker : ITranslationLicenseChecker
	{
		private readonly ITranslationProviderService _translationProviderService;

		public TranslationLicenseChecker(ITranslationProviderService translationProviderService)
		{
			_translationProviderService = translationProviderService;
		}

		public bool Check(IProject project)
		{
			return ProjectLicenseUtils.IsProjectAllowed(project, _translationProviderService, out _);
		}
	}
}
