using Garletor.Core.Configuration.Spring;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// The factory class for the <see cref="ITranslationProviderManager"/> implementation.
	/// </summary>
	public static class TranslationProviderManagerFactory
	{
		/// <summary>
		/// Create an <see cref="ITranslationProviderManager"/> implementation instance.
		/// </summary>
		/// <returns>
		/// The <see cref="ITranslationProviderManager"/> implementation instance.
		/// </returns>
		public static ITranslationProviderManager Create()
		{
			// The instance comes from the assembly's Spring context, so whether callers share one
			// manager or get a new one depends on that object definition.
			return AssemblySpringContextManager.GetObject<ITranslationProviderManager>();
		}
	}
}
