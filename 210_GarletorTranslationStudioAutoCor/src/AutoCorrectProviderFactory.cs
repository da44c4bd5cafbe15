/*
 * The factory builds one AutoCorrectProvider around a logging AutoCorrectEngine when it is
 * constructed, and Provider always returns that same instance. ConfigurationUI creates a new
 * ProviderConfigurationUI on each call.
 */
using Microsoft.Extensions.Logging;
using Garletor.TranslationStudio.AutoCorrect.Api;
using Garletor.TranslationStudio.AutoCorrect.Configuration;
using Garletor.TranslationStudio.AutoCorrect.Provider;

namespace Garletor.TranslationStudio.AutoCorrect
{
  public class AutoCorrectProviderFactory : IAutoCorrectProviderFactory
  {
    public AutoCorrectProviderFactory(ILoggerFactory loggerFactory)
    {
      Provider = new AutoCorrectProvider(new AutoCorrectEngine(loggerFactory.CreateLogger<AutoCorrectEngine>()));
    }
    
    public IAutoCorrectProvider Provider { get; }

    public IAutoCorrectConfigurationUI ConfigurationUI(ILanguageAutoCorrectProvider languageProvider) => new ProviderConfigurationUI(languageProvider);
  }
}
