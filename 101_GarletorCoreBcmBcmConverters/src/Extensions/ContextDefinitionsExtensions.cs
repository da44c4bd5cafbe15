/*
 * Returns a SID string from a ContextDefinition. A definition typed "garletor:sid" supplies its
 * Description; any other definition falls back to a metadata entry whose key is matched without
 * regard to case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Bcm.BcmModel.Skeleton;

namespace Garletor.Core.Bcm.BcmConverters.Extensions
{
    public static class ContextDefinitionsExtensions
    {
        public static string GetSidValue(this ContextDefinition definition)
        {
            if (definition == null)
                return null;

            if (definition.TypeId.Equals("garletor:sid", StringComparison.OrdinalIgnoreCase))
            {
                return definition.Description;
            }
            
            if (definition.Metadata.TryGetValueIgnoreCase("GARLETOR:SpiceId", out var sid))
            {
                return sid;
            }

            return null;
        }

        public static bool TryGetValueIgnoreCase(this IDictionary<string, string> dictionary, string key, out string value)
        {
            // A linear scan over the keys. If several keys differ only by case, the first one
            // enumerated wins.
            var foundKey = dictionary.Keys.FirstOrDefault(k => k.Equals(key, StringComparison.OrdinalIgnoreCase));
            if (foundKey != null)
            {
                // The lookup uses the key as stored, so the exact-match lookup finds it.
                return dictionary.TryGetValue(foundKey, out value);
            }

            value = null;

            return false;
        }
    }
}
