/*
 * Holds the parts of a hyperlink field as settable values: target, tooltip, anchor, link type and
 * the instruction text string the field was built from.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.InstructionTextProcessors
{
    class HyperlinkFieldEntity
    {
        #region Properties
        public virtual string Target { get; set; }
        public virtual string Tooltip { get; set; }
        public virtual string Anchor { get; set; }
        public virtual HyperlinkType Type { get; set; }
        public virtual string InstructionText { get; set; }
        #endregion
    }
}
