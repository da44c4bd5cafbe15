using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.Terminology
{
    /// <summary>
    /// A term lookup hit that also carries its synonyms. Each key is a query subterm or phrase, and
    /// each value lists the terms that match it.
    /// </summary>
    public class SearchTermDocument : BasicTermDocument
    {
        /// <summary>
        /// <para>This is a mapping of query subterms to its synonyms. i.e.:</para>
        /// <para>Synonyms for "big", "shiny", "red", "car" or synonyms for a phrase such as "red car".</para>
        /// <para>In case of a query "big shiny red car" it will produce the following mapping:</para>
        /// <para>big -> [(big,null), (giga, null), (huge, null), (large, null)]</para>
        /// <para>shiny -> [(shiny, null), (glossy, null)]</para>
        /// <para>red -> [(red, null)]</para>
        /// <para>car -> [(car, null)]</para>
        /// <para>red car -> [(red car, (approves, adverb)]</para>
        /// <para>big shiny red car -> [(big, (large, concept-relation)), (big, (giga, concept-relation)), (big, (huge, concept-relation)), (large, (large, concept-relation)), (large, (giga, concept-relation)), (large, (huge, concept-relation)), (glossy, (glossy, concept-relation)), (glossy, (shiny, concept-relation)), (red, (red, concept-relation)), (car, (car, concept-relation)), (red car, (approves, descriptorGrammaticalRole))]</para>
        ///</summary>
        public Dictionary<string, List<BasicTermDocument>> Synonyms { get; set; }
    }
}
