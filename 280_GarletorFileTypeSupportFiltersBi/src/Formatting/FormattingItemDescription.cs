using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.BilingualWorkbench.Formatting
{
    /// <summary>
    /// A formatting item read from a Word formatting element, with the text it is shown as.
    /// </summary>
    public class FormattingItemDescription : FormattingDescriptionBase
    {
        public FormattingItemDescription(IFormattingItem formattingItem, bool canHide = false)
            : base(canHide)
        {
            FormattingItem = formattingItem;
            DisplayText = formattingItem.FormattingName + "=" + formattingItem.StringValue;
        }

        public IFormattingItem FormattingItem { get; }
    }
}
