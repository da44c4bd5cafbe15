/*
 * Describes one translation provider in a project by its URI, a provider state string and an
 * enabled flag, and classifies it by asking other types about that URI. GetTranslationMethod walks
 * the registered provider factories and lets the first one that accepts the URI decide. The Is...
 * checks hand the URI to static tests on the memory classes. Equality and hashing use only Uri and
 * State, so items that differ only in Enabled or NeedsMaintainance compare equal.
 */
using System;
using Garletor.LanguagePlatform;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationResourcesApi.TM;

namespace Garletor.ProjectApi
{
    /// <summary>
    /// 
    /// </summary>
    public class TranslationProviderItem : ITranslationProviderItem, ICopyable<ITranslationProviderItem>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TranslationProviderItem"/> class.
        /// </summary>
        /// <param name="uri">The URI.</param>
        /// <param name="state">The state.</param>
        /// <param name="enabled">if set to <c>true</c> [enabled].</param>
        public TranslationProviderItem(Uri uri, string state, bool enabled)
        {
            Uri = uri;
            State = state;
            Enabled = enabled;
        }

        /// <summary>
        /// Gets or sets the URI.
        /// </summary>
        /// <value>
        /// The URI.
        /// </value>
        public Uri Uri { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string State { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public bool NeedsMaintainance { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public bool IsMachineTranslation()
        {
            // Depends on GetTranslationMethod, so a URI that no factory accepts counts as not
            // machine translation.
            return (GetTranslationMethod() == TranslationMethod.MachineTranslation);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public TranslationMethod GetTranslationMethod()
        {
            // Factories are tried in the order the manager returns them; the first whose
            // SupportsTranslationProviderUri accepts the URI decides, and later ones are never
            // asked.
            foreach (ITranslationProviderFactory translationProviderFactory in
                        TranslationProviderManager.GetTranslationProviderFactories())
            {
                if (translationProviderFactory.SupportsTranslationProviderUri(Uri))
                {
                    // State is passed with the URI so the factory can describe this particular
                    // provider configuration.
                    TranslationProviderInfo info = translationProviderFactory.GetTranslationProviderInfo(Uri, State);

                    return info.TranslationMethod;
                }
            }

            // Reached only when no factory accepts the URI; such an item is then treated as a
            // translation memory.
            return TranslationMethod.TranslationMemory;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public bool IsTranslationMemory()
        {
            // Consults no factory; only the file-based and server-based URI tests count, so an
            // item matched only by IsAnyTMFileBasedTranslationMemory returns false here.
            return (IsFileBasedTranslationMemory() || IsServerBasedTranslationMemory());
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public bool IsFileBasedTranslationMemory()
        {
            return (FileBasedTranslationMemory.IsFileBasedTranslationMemory(Uri));
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public bool IsAnyTMFileBasedTranslationMemory()
        {
            return AnyTMFileBasedTranslationMemory.IsAnyTmFileBasedTranslationMemory(Uri);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public bool IsServerBasedTranslationMemory()
        {
            return (ServerBasedTranslationMemory.IsServerBasedTranslationMemory(Uri));
        }

        #region Equality
        public override bool Equals(object obj)
        {
            TranslationProviderItem other = obj as TranslationProviderItem;

            // Uri and State are compared with the static object.Equals, so two nulls match;
            // Enabled and NeedsMaintainance take no part.
            return (other != null && Equals(other.Uri, Uri) && Equals(other.State, State));
        }

        public override int GetHashCode()
        {
            // Starts at 17, adds each non-null part times its own multiplier and skips null parts,
            // so an item with both null hashes to 17; uses the same two fields as Equals.
            int result = 17;

            if (Uri != null)
            {
                result += 241 * Uri.GetHashCode();
            }

            if (State != null)
            {
                result += 1073 * State.GetHashCode();
            }

            return result;
        }
        #endregion

        #region ICopyable<ITranslationProviderItem> Members
        public ITranslationProviderItem Copy()
        {
            // NeedsMaintainance is not passed on, so the copy starts with it false, and the copy
            // refers to the same Uri instance.
            return new TranslationProviderItem(Uri, State, Enabled);
        }
        #endregion
    }
}
