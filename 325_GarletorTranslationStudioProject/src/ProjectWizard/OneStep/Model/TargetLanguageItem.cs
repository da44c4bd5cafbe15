/*
 * Plain data holder for one target-language entry: a flag, display text and a list of flags for a
 * tooltip, all set by callers.
 */
using System.Collections.Generic;
using Garletor.Platform.UI.FlagsControls;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Model
{
    public class TargetLanguageItem
    {
        public bool HasMoreTargetFlags { get; set; }
        public Flag TargetFlag { get; set; }
        public string DisplayText { get; set; }
        public List<Flag> ToolTipCollection { get; set; }
    }
}
