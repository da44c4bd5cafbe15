using System;
using System.Collections.Generic;
using Infragistics.Win.UltraWinToolbars;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Implementation.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Platform.UI
{
    internal class IgCommandBar : AbstractCommandBar
    {
        #region Fields (2)

        private ToolsCollection _tools;
        private IgCommandBarItemCollection _items;

        #endregion Fields

        #region Constructors (2)

        public IgCommandBar(IStudioWindow window, string id)
            : base(window, id)
        {
        }

        public IgCommandBar(IStudioWindow window, string id, ToolsCollection tools)
            : this(window, id)
        {
            Tools = tools;
        }

        #endregion Constructors

        #region Properties (1)

        /// <summary>
        /// Setting the tools rebuilds the item wrapper and tags the collection with this bar; null
        /// is not accepted, because the Tag is set on it.
        /// </summary>
        protected internal ToolsCollection Tools
        {
            get { return _tools; }
            set
            {
                _tools = value;
                _items = new IgCommandBarItemCollection(_tools);
                _tools.Tag = this;
            }
        }

        #endregion Properties

        #region Methods (1)

        // Public Methods (1) 

        public override void UpdateCommandBar(bool force)
        {
            // A rebuild runs only when an update is pending or forced; otherwise just the visible
            // sub menus are refreshed.
            if (Tools != null &&
                UpdateRequired | force)
            {
                List<ICommandBarItem> actualItems = GetActualItems();

                // Despite its name, this flag means this call started the batch, so only this call
                // ends it; a batch opened by the caller is left alone.
                bool wasUpdating = false;
                if (Tools.ToolbarsManager != null && !Tools.ToolbarsManager.IsUpdating)
                {
                    wasUpdating = true;
                    Tools.ToolbarsManager.BeginUpdate();
                }

                // Works on a copy, because removing from the live collection while iterating over
                // it would skip tools.
                ToolBase[] nativeTools = new ToolBase[_tools.Count];
                _tools.CopyTo(nativeTools, 0);
                int toolsRemoved = 0;
                for (int i = 0; i < nativeTools.Length; ++i)
                {
                    ToolBase nativeTool = nativeTools[i];
                    object tag = nativeTool.Tag;
                    // Tools without an ICommandBarItem tag, or whose item is no longer in the
                    // actual item list, are dropped before the merge, so the merge below only sees
                    // tools it owns.
                    if (tag == null ||
                        !(tag is ICommandBarItem) ||
                        !actualItems.Contains((ICommandBarItem) tag))
                    {
                        // Deleting shifts later tools down, so the index into the live collection
                        // is the snapshot index minus the number already removed; snapshot tools 1
                        // and 3 land at live indexes 1 and 2.
                        _tools.RemoveAt(i - toolsRemoved);
                        ++toolsRemoved;
                    }
                }

                int itemIndex = 0;
                int toolIndex = 0;

                // A fresh snapshot after the removals, so itemIndex lines up with the surviving
                // tools.
                nativeTools = new ToolBase[_tools.Count];
                _tools.CopyTo(nativeTools, 0);

                for (int j = 0; j < actualItems.Count; ++j)
                {
                    ICommandBarItem item = actualItems[j];
                    
                    ICommandBarItem nativeItem;
                    
                    if (itemIndex < nativeTools.Length)
                    {
                        nativeItem = (ICommandBarItem)nativeTools[itemIndex].Tag;
                    }
                    else
                    {
                        nativeItem = null;
                    }

                    // A tool already in place for this item is kept as is; only the index moves on
                    // and nested menus are refreshed.
                    if (nativeItem != null &&
                        item == nativeItem)
                    {
                        int firstToolIndex = toolIndex;
                        do
                        {
                            ++itemIndex;
                            ++toolIndex;
                        }
                        while (itemIndex < nativeTools.Length && nativeTools[itemIndex].Tag == item);

                        ICommandBarItem actualItem = item;

                        if (actualItem is SubCommandBarItem)
                        {
                            actualItem = ((SubCommandBarItem)item).InnerItem;
                        }

                        if (actualItem is IMenu)
                        {
                            ((IMenu)actualItem).UpdateCommandBar(force);
                        }

                        // If this is not a separator...
                        if (!AbstractCommandBar.IsCommandBarSeparator(item))
                        {
                            // If the previous item IS a separator AND
                            // it isn't the first native item
                            // set the flag on this item so the separator is shown
                            if (j > 0 &&
                                firstToolIndex > 0 &&
                                AbstractCommandBar.IsCommandBarSeparator(actualItems[j - 1]))
                            {
                                // firstToolIndex is this item's first tool; requiring it above
                                // zero keeps the very first tool from starting a group.
                                _tools[firstToolIndex].InstanceProps.IsFirstInGroup = true;
                            }
                        }
                    }
                    else
                    {
                        // Separators get no tool of their own; they only mark the next tool as
                        // first in its group.
                        if (!AbstractCommandBar.IsCommandBarSeparator(item))
                        {
                            int beforeToolCount = _tools.Count;
                            int actualIndex = toolIndex;

                            // An item may add zero, one or several tools, counted by the change in
                            // collection size.
                            item.Create(_items, toolIndex);

                            int toolsAdded = _tools.Count - beforeToolCount;

                            for (int k = 0; k < toolsAdded; ++k)
                            {
                                // Every tool the item added is tagged with it, so later passes can
                                // match tools to items.
                                ToolBase tool = _tools[toolIndex++];
                                tool.Tag = item;
                            }

                            // If the previous item was a separator AND
                            // this is not the first item we've created
                            // then set the IsFirstInGroup Infrag native
                            // flag to true
                            if (j > 0 &&
                                actualIndex > 0 &&
                                AbstractCommandBar.IsCommandBarSeparator(actualItems[j - 1]) &&
                                toolsAdded > 0)
                            {
                                // Only set when the item actually added a tool and it is not at
                                // position zero.
                                _tools[actualIndex].InstanceProps.IsFirstInGroup = true;
                            }
                        }
                    }
                }

                // remove remaining Infragistics items
                for (; itemIndex < nativeTools.Length; ++itemIndex)
                {
                    _tools.Remove(nativeTools[itemIndex]);
                }

                ResetUpdateRequired();

                if (wasUpdating && Tools.ToolbarsManager != null)
                {
                    Tools.ToolbarsManager.EndUpdate();
                }
            }
            else
            {
                // Even without a pending update of the tools collection
                // the visible sub menus are still updated
                foreach (ICommandBarItem item in Items)
                {
                    if (item is IMenu)
                    {
                        IMenu menu = (IMenu) item;
                        if (menu.Visible)
                        {
                            menu.UpdateCommandBar(force);
                        }
                    }
                }
            }
        }

        #endregion Methods
    }
}
