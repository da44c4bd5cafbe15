/*
 * Holds only an expression and its Fields, with neither the name nor the Penalty that Filter
 * carries.
 */
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetTranslationModels
{
    public class HardFilter
    {
        public string Expression { get; set; }
        public IEnumerable<Field> Fields { get; set; }
    }
}
