/*
 * Stands in a parent command bar for an item added through a SubCommandBar. Id, enabled state,
 * customization data and disposal go to the inner item, while visibility also requires the owning
 * bar's VisibleInParent.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.Implementation.CommandBars
{
    internal class SubCommandBarItem : ICommandBarItem, IRibbonCustomizationItem
    {
        private readonly SubCommandBar _commandBar;

        public SubCommandBarItem(SubCommandBar commandBar, ICommandBarItem innerItem)
        {
            _commandBar = commandBar;
            InnerItem = innerItem;
        }

        public ICommandBarItem InnerItem { get; }

        public string Id => InnerItem.Id;

        public bool Enabled
        {
            get { return InnerItem.Enabled; }
            set { InnerItem.Enabled = value; }
        }

        /// <summary>
        /// Visible is derived, so assignments are ignored. An item is hidden through the owning bar
        /// or through the inner item.
        /// </summary>
        public bool Visible
        {
            get
            {
                return _commandBar.VisibleInParent && InnerItem.Visible;
            }
            set
            {
            }
        }

        /// <summary>
        /// Reports the inner item's parent, which SubCommandBar sets to itself. Assignments here
        /// are ignored.
        /// </summary>
        public ICommandBar Parent
        {
            get { return InnerItem.Parent; }
            set { }
        }

        /// <summary>
        /// An invisible item creates no native entry.
        /// </summary>
        public void Create(INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
        {
            if (Visible)
            {
                InnerItem.Create(nativeCommandBarItemCollection, index);
            }
        }

        public void Dispose()
        {
            InnerItem.Dispose();
        }

        public CustomizationType? CustomizationType
        {
            get
            {
                return InnerItem.CustomizationType;
            }
            set
            {
                InnerItem.CustomizationType = value;
            }
        }

        public bool? IsCustomItem
        {
            get
            {
                return InnerItem.IsCustomItem;
            }
            set
            {
                InnerItem.IsCustomItem = value;
            }
        }
    }
}
