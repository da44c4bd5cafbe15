/*
 * A comment together with a collection of language file and phase id pairs.
 */
using System.Collections.Generic;

namespace GARLETOR.ApiClientSDK.GS.Models
{
    public class ProjectPhaseOperation
    {
        public string Comment { get; set; }

        public ICollection<LanguageFilePhase> Files { get; set; }
    }
}
