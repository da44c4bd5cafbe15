/*
 * Opens a project termbase as a terminology provider. It parses the settings, asks the shared
 * terminology provider manager for the provider at the settings' URI, and initialises the provider
 * if needed. It returns null for a null termbase, empty settings or a missing provider; other
 * exceptions propagate.
 */
using Garletor.MultiTerm.Core.Settings;
using Garletor.ProjectApi.TermbaseApi;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationResourcesApi.TB.Exceptions;

namespace Garletor.ProjectApi.Implementation.TermbaseApi
{
    /// <summary>
    /// Opens a project's termbase through the terminology provider manager, at the address its settings name.
    /// </summary>
    internal class ProjectTermbasesProvider : IProjectTermbasesProvider
    {
        public ITerminologyProvider GetTermbase(IProjectTermbase termbase)
        {
            // The null-conditional operator makes a null termbase count as empty settings.
            if (string.IsNullOrEmpty(termbase?.SettingsXml))
            {
                return null;
            }

            ITerminologyProvider provider;
            try
            {
                provider = TerminologyProviderManager.Instance.GetTerminologyProvider(TermbaseSettings.FromXml(termbase.SettingsXml).GetProviderUri());
            }
            catch (MissingTerminologyProviderException)
            {
                return null;
            }

            // The manager is shared, so a provider it returns may already be initialised; only one
            // that is not gets initialised.
            if (!provider.IsInitialized)
            {
                provider.Initialize();
            }
            return provider;
        }
    }
}
