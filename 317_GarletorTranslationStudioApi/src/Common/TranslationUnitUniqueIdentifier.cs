/*
 * Identifies a translation unit by its provider URI and its resource token. Both are set once in
 * the constructor. Equals and GetHashCode compare the two values as a pair, so equal identifiers
 * can act as one key in hashed collections.
 */
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.TranslationStudio.Api.Common
{
    public class TranslationUnitUniqueIdentifier
    {
        public TranslationUnitUniqueIdentifier(string translationMemoryUri, PersistentObjectToken resourceId)
        {
            TranslationProviderUri = translationMemoryUri;
            TranslationUnitId = resourceId;
        }

        public string TranslationProviderUri { get; }

        public PersistentObjectToken TranslationUnitId { get; }

        public override bool Equals(object obj)
        {
			// Requires the exact same runtime type, so an instance of a derived type never equals
			// a base instance.
			if (obj == null || GetType() != obj.GetType())
			{
				return false;
			}

			TranslationUnitUniqueIdentifier comparison = (TranslationUnitUniqueIdentifier)obj;
            // The URIs are compared as strings, which is ordinal and case-sensitive.
            return TranslationProviderUri == comparison.TranslationProviderUri && TranslationUnitId == comparison.TranslationUnitId;
        }

        public override int GetHashCode()
        {
            // A null URI adds nothing, so the hash comes from the token alone; otherwise the two
            // hashes are XORed.
            return TranslationProviderUri == null ? TranslationUnitId.GetHashCode() : TranslationProviderUri.GetHashCode() ^ TranslationUnitId.GetHashCode();
        }
    }
}
