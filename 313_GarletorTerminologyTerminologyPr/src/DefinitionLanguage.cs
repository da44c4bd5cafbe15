/*
 * One language in a termbase definition; TargetOnly and IsBidirectional are nullable, so null is a
 * distinct third state from false.
 */
using Garletor.Core.Globalization;

namespace Garletor.Terminology.TerminologyProvider.Core
{
    public class DefinitionLanguage : ILanguage
    {
        public bool? TargetOnly { get; set; }

        public bool? IsBidirectional { get; set; }

        public string Name { get; set; }

        public CultureCode Locale { get; set; }
    }
}
