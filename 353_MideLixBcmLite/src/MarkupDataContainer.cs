using System.Collections.Generic;

namespace MideLix.BcmLite
{
    /// <summary>
    /// Markup that holds further markup, in order.
    /// </summary>
    public abstract class MarkupDataContainer : MarkupData
    {
        public IList<MarkupData> Children { get; } = new List<MarkupData>();

        public void Add(MarkupData item)
        {
            item.Parent = this;
            Children.Add(item);
        }
    }
}
