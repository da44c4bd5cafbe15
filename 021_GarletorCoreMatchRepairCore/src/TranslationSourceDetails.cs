/*
 * Holds a translation source's type and name as settable properties.
 */
using System;

namespace Garletor.Core.MatchRepair.Core
{
    public class TranslationSourceDetails
    {
        public TranslationSourceType Type { get; set; }
        public string Name { get; set; }
    }
}
