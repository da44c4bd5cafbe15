/*
 * Exposes a lookup from string codes to Language values through a getter-only property.
 */
using System.Collections.Generic;
using Garletor.BestMatchService.Common.Domain;

namespace Garletor.BestMatchService.Common.Caches
{
    public interface ILanguageCodesMappingCache
    {
        Dictionary<string, Language> CodesMapping { get; }
    }
}
