using System.Collections.Generic;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.MultiTerm.Client.TerminologyProvider.Termbase
{
    /// <summary>
    /// This class adds the ToString method used to serialize
    /// the The structural characteristics of a termbase.
    /// </summary>
    public class MultiTermDefinition : Definition
    {
        /// <summary>
        /// The raw catalog XML, kept so that ToString can return it.
        /// </summary>
        private readonly string _catalogXml;
        /// <summary>
        /// The definition constructor.
        /// </summary>
        /// <param name="fields">A collection of custom fields.</param>
        /// <param name="languages">A collection of languages.</param>
        /// <param name="catalogXml"> </param>
        public MultiTermDefinition(IEnumerable<DescriptiveField> fields, IEnumerable<DefinitionLanguage> languages, string catalogXml)
            : base(fields, languages)
        {
            _catalogXml = catalogXml;
        }

        /// <summary>
        /// Returns a string representing this object.
        /// </summary>
        /// <returns>a string.</returns>
        public override string ToString()
        {
            return _catalogXml;
        }
    }
}
