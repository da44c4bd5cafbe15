/*
 * Describes a whole run of formatting items as one unit. It builds a single formatting group from
 * each item's formatting item and joins their display texts. The run can hide only when every item
 * can.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.BilingualWorkbench.Formatting
{
    /// <summary>
    /// The formatting of a run: its items and the group they make.
    /// </summary>
    public class FormattingGroupDescription : FormattingDescriptionBase
    {
        /// <summary>
        /// An empty list gives a group that can hide, because All is true on no items, and an empty
        /// display text.
        /// </summary>
        public FormattingGroupDescription(IEnumerable<FormattingItemDescription> items)
            : base(items.All(item => item.CanHide))
        {
            Items = items.ToList();
            FormattingGroup = new FormattingGroup();
            foreach (var item in Items)
            {
                FormattingGroup.Add(item.FormattingItem);
            }
            // Items shown as "a=1" and "b=2" give "a=1, b=2", in the order the items were passed.
            DisplayText = string.Join(", ", Items.Select(item => item.DisplayText));
        }

        public IList<FormattingItemDescription> Items { get; }

        public IFormattingGroup FormattingGroup { get; }
    }
}
