/*
 * Describes a named field with a string Type and a sequence of string Values.
 */
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetTranslationModels
{
    public class Field
    {
        public string Name { get; set; }

        public string Type { get; set; }

        public IEnumerable<string> Values { get; set; }
    }
}
