/*
 * Marks tracking on a string tag when the unknown Tracking attribute is present and is not the
 * text 0, unless settings ask to skip tracking and kerning. Only the flag true is written, never
 * the tracking amount.
 */
using System.Collections.Generic;
using System.Text;
using Garletor.FileTypeSupport.Filters.Icml.Auxiliary;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Icml.DynamicParser
{
    internal sealed class TrackingFormattingConverter : IFormattingToStringConverter
    {
        public IEnumerable<string> FormattingToRemove
        {
            get
            {
                yield return "attribTracking";
            }
        }

        public string AlwaysDisplayFormatting
        {
            get { return "tracking"; }
        }

        public void FormattingToString(IFormattingGroup formatting, StringBuilder stringTag, StylesManager styleManager)
        {
            if (!styleManager.Settings.SkipTrackingAndKerning)
            {
                // Because this is a text comparison, 0 suppresses output while a value such as 0.0
                // still produces tracking="true".
                if (formatting.ContainsUnknownAttribute("Tracking") && formatting.UnknownAttributeValue("Tracking") != "0")
                {
                    stringTag.Append(" tracking=\"true\"");
                }
            }
        }
    }
}
