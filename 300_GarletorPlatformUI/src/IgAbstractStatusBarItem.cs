/*
 * Backs a status bar item with an Infragistics status panel. Create builds the panel lazily and
 * lets subclasses configure it in OnPanelCreated, then places it in the native collection and
 * calls OnPanelAdded.
 */
using Infragistics.Shared;
using Infragistics.Win.UltraWinStatusBar;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Implementation.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Platform.UI
{
    internal abstract class IgAbstractStatusBarItem : AbstractCommandBarItem
    {
        protected IgAbstractStatusBarItem(string id)
          : base(id)
        {
        }

        public override void Create(INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
        { 
            // The panel is built only once; later calls reuse it and only place it again.
            if(Panel == null) 
            { 
                // Key is the item id, and Tag points back to this item, so code holding the panel
                // can find its owner.
                Panel = new UltraStatusPanel()
                {
                    Key = Id, 
                    Tag = this
                };

                OnPanelCreated();
            }

            // -1 appends; any other index inserts at that position.
            if (index != -1)
            {
                nativeCommandBarItemCollection.Insert(index, Panel);
            }
            else
            {
                nativeCommandBarItemCollection.Add(Panel);
            }

            OnPanelAdded();
        }

        public override void Dispose()
        {
            // A second call returns early, and nulling Panel lets a later Create build a new one.
            if (Panel == null)
            {
                return;
            }

            Panel.Dispose();
            Panel = null;
        }

        protected internal virtual void OnPanelAdded()
        {
        }

        protected internal abstract void OnPanelCreated();

        internal UltraStatusPanel Panel { get; private set; }

        protected PanelSizingMode GetPanelSizingMode(CommandBarLabelSizingMode sizingMode)
        {
            // The names do not line up: Automatic maps to Spring and Autosize maps to Automatic;
            // any unlisted value falls back to Automatic.
            switch (sizingMode)
            {
                case CommandBarLabelSizingMode.Automatic:
                    return PanelSizingMode.Spring;
                case CommandBarLabelSizingMode.Autosize:
                    return PanelSizingMode.Automatic;
                case CommandBarLabelSizingMode.Fixed:
                    return PanelSizingMode.Fixed;
                default:
                    return PanelSizingMode.Automatic;
            }
        }
    }
}
