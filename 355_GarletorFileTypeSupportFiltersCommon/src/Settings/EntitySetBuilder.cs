using System.Collections.Generic;
using System.Linq;
using HtmlAgilityPack;

namespace Garletor.FileTypeSupport.Filters.Common.Settings
{
    /// <summary>
    /// Builds the entity sets every file type knows.
    /// </summary>
    public static class EntitySetBuilder
    {
        public enum WellKnownEntitySetNames
        {
            /// <summary>The five entities of XML.</summary>
            DefaultXMLEntitySet,
            /// <summary>The named entities of the HTML standard (the settings updater names it by its number).</summary>
            HtmlStandard = 19,
            /// <summary>Names browsers take that the HTML standard does not list.</summary>
            NonHtmlStandard
        }

        public static EntitySet Build(WellKnownEntitySetNames name)
        {
            switch (name)
            {
                case WellKnownEntitySetNames.HtmlStandard:
                    return new EntitySet(name.ToString(), HtmlEntity.EntityValue
                        .Where(entity => entity.Value <= char.MaxValue)
                        .OrderBy(entity => entity.Key, System.StringComparer.Ordinal)
                        .Select(entity => new EntityMapping(entity.Key, (char)entity.Value)));
                case WellKnownEntitySetNames.NonHtmlStandard:
                    return new EntitySet(name.ToString(), new[] { new EntityMapping("apos", '\'') });
                default:
                    return new EntitySet(name.ToString(), new[]
                    {
                        new EntityMapping("amp", '&'), new EntityMapping("lt", '<'), new EntityMapping("gt", '>'),
                        new EntityMapping("quot", '"'), new EntityMapping("apos", '\'')
                    });
            }
        }

        public static Dictionary<string, EntitySet> BuildAll()
        {
            return new[] { WellKnownEntitySetNames.DefaultXMLEntitySet, WellKnownEntitySetNames.HtmlStandard, WellKnownEntitySetNames.NonHtmlStandard }
                .Select(Build).ToDictionary(set => set.Name);
        }
    }
}
