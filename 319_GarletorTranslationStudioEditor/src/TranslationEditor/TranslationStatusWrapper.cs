/*
 * Holds one colour of the translation status tags while the colours page edits it. The status tag
 * type is fixed at construction, Color can change, and ApplyChanges copies Color into the single
 * display setting that type selects.
 */
using System.Drawing;
using Garletor.TranslationStudio.Api;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    /// <summary>
    /// One colour of the translation status tags as the colours page edits it.
    /// </summary>
    internal class TranslationStatusWrapper
    {
        private readonly TranslationStatusTagColorType _statusType;

        public TranslationStatusWrapper(TranslationStatusTagColorType statusType, Color color)
        {
            _statusType = statusType;
            Color = color;
        }

        public Color Color { get; set; }

        public void ApplyChanges(IDisplaySettings settings)
        {
            // The switch has no default case, so a status type without a case leaves the settings
            // untouched, whereas the origin wrapper falls back to its unknown colour.
            switch (_statusType)
            {
                // Each status has three entries: its 1 and 2 values go to its two background
                // colours (BG1, BG2) and its Text value to its text colour. Fuzzy2, for example,
                // sets TranslationStatusFuzzyBG2 and nothing else.
                case TranslationStatusTagColorType.Perfect1:
                    settings.TranslationStatusPerfectBG1 = Color;
                    break;
                case TranslationStatusTagColorType.Perfect2:
                    settings.TranslationStatusPerfectBG2 = Color;
                    break;
                case TranslationStatusTagColorType.PerfectText:
                    settings.TranslationStatusPerfectText = Color;
                    break;
                case TranslationStatusTagColorType.Fuzzy1:
                    settings.TranslationStatusFuzzyBG1 = Color;
                    break;
                case TranslationStatusTagColorType.Fuzzy2:
                    settings.TranslationStatusFuzzyBG2 = Color;
                    break;
                case TranslationStatusTagColorType.FuzzyText:
                    settings.TranslationStatusFuzzyText = Color;
                    break;
                case TranslationStatusTagColorType.Context1:
                    settings.TranslationStatusContextBG1 = Color;
                    break;
                case TranslationStatusTagColorType.Context2:
                    settings.TranslationStatusContextBG2 = Color;
                    break;
                case TranslationStatusTagColorType.ContextText:
                    settings.TranslationStatusContextText = Color;
                    break;
                case TranslationStatusTagColorType.Machine1:
                    settings.TranslationStatusMachineBG1 = Color;
                    break;
                case TranslationStatusTagColorType.Machine2:
                    settings.TranslationStatusMachineBG2 = Color;
                    break;
                case TranslationStatusTagColorType.MachineText:
                    settings.TranslationStatusMachineText = Color;
                    break;
                // The Autopropagation types write the TranslationStatusAutoPropogate properties,
                // whose spelling differs from the enum's, so new cases must match the property
                // names exactly.
                case TranslationStatusTagColorType.Autopropagation1:
                    settings.TranslationStatusAutoPropogateBG1 = Color;
                    break;
                case TranslationStatusTagColorType.Autopropagation2:
                    settings.TranslationStatusAutoPropogateBG2 = Color;
                    break;
                case TranslationStatusTagColorType.AutopropagationText:
                    settings.TranslationStatusAutoPropogateText = Color;
                    break;
                // The MatchRejectedVersion types map to the FromRejectedVersion properties, whose
                // names do not follow the TranslationStatus pattern of the other cases.
                case TranslationStatusTagColorType.MatchRejectedVersion1:
                    settings.FromRejectedVersionBG1 = Color;
                    break;
                case TranslationStatusTagColorType.MatchRejectedVersion2:
                    settings.FromRejectedVersionBG2 = Color;
                    break;
                case TranslationStatusTagColorType.MatchRejectedVersionText:
                    settings.FromRejectedVersionText = Color;
                    break;
            }
        }
    }
}
