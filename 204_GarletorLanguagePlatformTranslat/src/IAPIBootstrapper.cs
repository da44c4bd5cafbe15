using Garletor.Platform.Interfaces.DI;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// Builds the container with the least the API needs to run outside the desktop application.
	/// </summary>
	public interface IAPIBootstrapper
	{
		IContainer RegisterMinimumAPIFunctionalityTypes();
	}
}
