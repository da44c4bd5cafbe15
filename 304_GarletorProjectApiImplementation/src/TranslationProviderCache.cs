/*
 * Caches the translation providers opened for a project as references keyed by URI. Through these
 * methods each address has at most one entry. GetTranslationProvider returns the cached provider,
 * or opens one through the file-based factory or a plug-in factory, checks a memory's permission,
 * and caches it. AddTranslationProvider and AddTranslationProviders put providers in directly.
 * ReleaseTranslationProviders and Clear dispose what can be disposed and empty the cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// The translation providers opened for a project, so each is opened once for as long as
    /// the project needs it.
    /// </summary>
    public class TranslationProviderCache : ITranslationProviderCache
    {
        /// <summary>
        /// One file-based factory is shared by every cache and is tried before any plug-in factory.
        /// </summary>
        private static readonly ITranslationProviderFactory FileBasedFactory = new FileBasedTranslationMemoryFactory();

        /// <summary>
        /// TranslationProviderReferences hands out this list itself, so changes made through it
        /// skip the one-entry-per-address rule.
        /// </summary>
        private readonly List<ITranslationProviderReference> _references = new List<ITranslationProviderReference>();

        public IList<ITranslationProviderReference> TranslationProviderReferences
        {
            get { return _references; }
        }

        public void AddTranslationProvider(ITranslationProvider translationProvider)
        {
            // Any entry for the same address is dropped first, so the new provider replaces it.
            // The state stored is what SerializeState returns now.
            RemoveTranslationProvider(translationProvider.Uri, null);
            _references.Add(new TranslationProviderReference(translationProvider.Uri, translationProvider.SerializeState(), translationProvider));
        }

        public void AddTranslationProviders(ITranslationProviderCache translationProviderCache)
        {
            // Only valid references whose address is not yet cached are taken, so existing entries
            // win. The reference objects are shared with the other cache.
            foreach (ITranslationProviderReference reference in translationProviderCache.TranslationProviderReferences.Where(r => r.IsValid))
            {
                if (Find(reference.TranslationProviderUri) == null)
                {
                    _references.Add(reference);
                }
            }
        }

        public void Clear()
        {
            // Clear disposes providers just as ReleaseTranslationProviders does.
            ReleaseTranslationProviders();
        }

        /// <summary>
        /// Opens the provider through the translation provider factory that takes its address (a
        /// file-based translation memory's own, or a plug-in's); it is not kept in the cache.
        /// </summary>
        public virtual ITranslationProvider CreateTranslationProvider(Uri translationProviderUri, string translationProviderState,
            ITranslationProviderCredentialStore credentialStore)
        {
            // The file-based factory is tried first. After it, the plug-in factories are tried in
            // the order the manager returns them, and the first that supports the address opens
            // it.
            if (FileBasedFactory.SupportsTranslationProviderUri(translationProviderUri))
            {
                return FileBasedFactory.CreateTranslationProvider(translationProviderUri, translationProviderState, credentialStore);
            }
            foreach (ITranslationProviderFactory factory in TranslationProviderManager.GetTranslationProviderFactories())
            {
                if (factory.SupportsTranslationProviderUri(translationProviderUri))
                {
                    return factory.CreateTranslationProvider(translationProviderUri, translationProviderState, credentialStore);
                }
            }
            throw new ProjectApiException("No translation provider can open " + translationProviderUri + ".");
        }

        public ITranslationProvider GetTranslationProvider(Uri translationProviderUri, string translationProviderState,
            ITranslationProviderCredentialStore credentialStore, bool performUpdate)
        {
            // This overload never refreshes the cache.
            return GetTranslationProvider(translationProviderUri, translationProviderState, credentialStore, performUpdate, false);
        }

        /// <summary>
        /// The cached provider for the address, opened and cached first when there is none or
        /// when <paramref name="refreshCache"/> is set.
        /// </summary>
        public ITranslationProvider GetTranslationProvider(Uri translationProviderUri, string translationProviderState,
            ITranslationProviderCredentialStore credentialStore, bool performUpdate, bool refreshCache)
        {
            ITranslationProviderReference reference = Find(translationProviderUri);
            // A cached provider is returned whatever state, credentials or update flag are passed;
            // the permission check runs only when a provider is opened.
            if (reference != null && !refreshCache)
            {
                return reference.TranslationProvider;
            }
            if (reference != null)
            {
                // On refresh the old entry is removed, so the newly opened provider takes its
                // place.
                _references.Remove(reference);
            }
            ITranslationProvider provider = CreateTranslationProvider(translationProviderUri, translationProviderState, credentialStore);
            // A memory opened for updating needs the right to write its translation units, else
            // the right to read them.
            if (provider is LanguagePlatform.TranslationMemoryApi.ITranslationMemory translationMemory
                && !HasPermission(translationMemory, credentialStore, performUpdate ? "tm.writetu" : "tm.readtu"))
            {
                // The exception is thrown before caching, so a refused memory is not kept and the
                // next call tries again. For example, performUpdate set to true needs
                // "tm.writetu".
                throw new TranslationProviderAuthenticationException();
            }
            // The provider is cached under the requested URI with the state it was opened with.
            _references.Add(new TranslationProviderReference(translationProviderUri, translationProviderState, provider));
            return provider;
        }

        /// <summary>
        /// Whether the memory grants the permission with the credentials at hand.
        /// </summary>
        protected virtual bool HasPermission(LanguagePlatform.TranslationMemoryApi.ITranslationMemory translationMemory, ITranslationProviderCredentialStore credentialStore, string permission)
        {
            // The base version ignores the credential store; a subclass can override this to use
            // it.
            return translationMemory.HasPermission(permission);
        }

        public void RefreshFileBasedTranslationMemories()
        {
            // Only file-based memory entries are dropped, so the next GetTranslationProvider for
            // them opens them from file again. Other providers stay cached.
            _references.RemoveAll(r => FileBasedTranslationMemory.IsFileBasedTranslationMemory(r.TranslationProviderUri));
        }

        public void RemoveTranslationProvider(Uri translationProviderUri, string translationProviderState)
        {
            // Entries are matched by address only; the state argument plays no part.
            _references.RemoveAll(r => Equals(r.TranslationProviderUri, translationProviderUri));
        }

        public void ReleaseTranslationProviders()
        {
            // Only providers that implement IDisposable are disposed, but every entry is then
            // dropped.
            foreach (IDisposable disposable in _references.Select(r => r.TranslationProvider).OfType<IDisposable>())
            {
                disposable.Dispose();
            }
            _references.Clear();
        }

        private ITranslationProviderReference Find(Uri uri)
        {
            // Matching uses Uri equality through object.Equals, so a null address matches only a
            // null address.
            return _references.FirstOrDefault(r => Equals(r.TranslationProviderUri, uri));
        }
    }
}
