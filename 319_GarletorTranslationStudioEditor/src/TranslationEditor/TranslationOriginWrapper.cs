/*
 * Holds one translation origin's status column colour while the colours page edits it. The origin
 * is fixed at construction, Color may be changed freely, and ApplyChanges writes the current
 * colour into the matching display setting.
 */
using System.Drawing;
using Garletor.TranslationStudio.Api;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    /// <summary>
    /// The status column's colour of one translation origin as the colours page edits it.
    /// </summary>
    internal class TranslationOriginWrapper
    {
        private readonly TranslationOriginType _originType;

        public TranslationOriginWrapper(TranslationOriginType originType, Color color)
        {
            _originType = originType;
            Color = color;
        }

        public Color Color { get; set; }

        /// <summary>
        /// Writes only the one status column property the origin selects, and nothing is written
        /// until this is called. For example, an Interactive wrapper whose Color was set to red
        /// sets StatusColumnInteractiveOrigin to red and leaves the other origins' colours as they
        /// were.
        /// </summary>
        public void ApplyChanges(IDisplaySettings settings)
        {
            switch (_originType)
            {
                case TranslationOriginType.Interactive:
                    settings.StatusColumnInteractiveOrigin = Color;
                    break;
                case TranslationOriginType.Context:
                    settings.StatusColumnContextOrigin = Color;
                    break;
                case TranslationOriginType.Machine:
                    settings.StatusColumnMachineOrigin = Color;
                    break;
                case TranslationOriginType.TM:
                    settings.StatusColumnTMOrigin = Color;
                    break;
                case TranslationOriginType.AutoPropagation:
                    settings.StatusColumnAutoPropagateOrigin = Color;
                    break;
                case TranslationOriginType.Source:
                    settings.StatusColumnSourceOrigin = Color;
                    break;
                case TranslationOriginType.AutomatedAligned:
                    settings.StatusColumnAutomatedAlignedOrigin = Color;
                    break;
                // Any origin value without its own case lands here and sets the unknown-origin
                // colour.
                default:
                    settings.StatusColumnUnknownOrigin = Color;
                    break;
            }
        }
    }
}
