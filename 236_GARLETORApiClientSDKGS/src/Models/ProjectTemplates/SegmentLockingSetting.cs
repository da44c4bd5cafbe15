using System;
using System.Collections.Generic;

namespace GARLETOR.ApiClientSDK.GS.Models.ProjectTemplates
{
    /// <summary>
    /// Which segments a template locks: by target language, status, origin and score.
    /// </summary>
    public class SegmentLockingSetting
    {
        public bool UseAndCondition { get; set; }
        public string TargetLanguage { get; set; }
        public List<string> TranslationStatuses { get; set; }
        public List<string> TranslationOrigins { get; set; }
        public int? Score { get; set; }
        public string Mtqe { get; set; }
    }
}
