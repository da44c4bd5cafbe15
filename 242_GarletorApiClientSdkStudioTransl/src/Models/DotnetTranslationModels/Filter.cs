/*
 * Combines an expression with the Fields it uses, plus a name and an integer Penalty; HardFilter
 * has only the first two.
 */
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetTranslationModels
{
    public class Filter
    {
        public string Expression { get; set; }
        public IEnumerable<Field> Fields { get; set; }
        public string Name { get; set; }
        public int Penalty { get; set; }
    }
}
