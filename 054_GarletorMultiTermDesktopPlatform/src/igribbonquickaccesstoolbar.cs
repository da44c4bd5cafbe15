/*
 * Wraps the ribbon's existing Quick Access Toolbar as a command bar. The base class receives the
 * native toolbar's tool collection, so added items land in it directly. The toolbar is never
 * created or parented here. Create does nothing, Parent is always null, and Dispose disposes the
 * items. Before each item is added, saved quick-access customization settings, keyed by item id,
 * decide whether it is shown and whether it counts as custom.
 */
using System.Linq;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Desktop.Platform.WinForms.Ribbon_Customization;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
    /// <summary>
    /// Command bar over the ribbon's built-in Quick Access Toolbar.
    /// </summary>
    internal class IgRibbonQuickAccessToolbar : IgCommandBar, IRibbonQuickAccessToolbar
    {
        private readonly Infragistics.Win.UltraWinToolbars.QuickAccessToolbar _nativeQAT;

        private bool _visible = true;
        private bool _enabled = true;

        public IgRibbonQuickAccessToolbar(IStudioWindow window, string id, Infragistics.Win.UltraWinToolbars.QuickAccessToolbar nativeQAT)
            : base(window, id, nativeQAT.Tools)
        {
            _nativeQAT = nativeQAT;
        }

        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
            }
        }

        public bool Visible
        {
            get
            {
                if (!_visible)
                {
                    return false;
                }

                // Hidden when explicitly turned off, or when no visible item other than a
                // separator remains.
                return GetActualItems().Any(item => item.Visible && !AbstractCommandBar.IsCommandBarSeparator(item));
            }
            // Unlike the ribbon group, setting this does not flag an update.
            set
            {
                _visible = value;
            }
        }

        #region Overrides of AbstractCommandBar

        public ICommandBar Parent
        {
            get
            {
                // QAT cannot have a parent
                return null;
            }
            set
            {
                // Assigning a parent always throws, because this toolbar sits directly on the
                // ribbon.
                throw new System.InvalidOperationException();
            }
        }

        public void Create(Garletor.MultiTerm.Desktop.Platform.CommandBars.INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
        {
            // Created automatically
        }

        public void Dispose()
        {
            // Only the items are disposed; the native toolbar itself is left as is.
            var items = GetActualItems();

            foreach (ICommandBarItem item in items)
            {
                item.Dispose();
            }
        }

        protected override bool OnBeforeItemAdded(ICommandBarItem item, int index)
        {
            //Customization
            RibbonCustomizationQATSettingsGroup group = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationQATSettingsGroup>("Ribbon.QAT.Locations");
            if (group != null)
            {
                RibbonQuickAccessToolbarLocationAttribute actionInfo = group.GetSetting(item.Id);
                if (actionInfo != null)
                {
                    // Only an explicit Remove hides the item. Any other stored entry, even one
                    // with no customization type, makes it visible.
                    if (actionInfo.CustomizationType.HasValue && actionInfo.CustomizationType.Value == CommandBars.CustomizationType.Remove)
                    {
                        item.SetVisibility(false);
                    }
                    else
                    {
                        item.SetVisibility(true);
                    }
                    item.IsCustomItem = actionInfo.IsCustomItem;
                }
                else
                {
                    // An item with no saved entry is treated as built-in.
                    item.IsCustomItem = false;
                }
            }
            return base.OnBeforeItemAdded(item, index);
        }
        #endregion

        #region IRibbonCustomizationItem
        /// <summary>
        /// Explicit interface members forward to the base class's customization state.
        /// </summary>
        CustomizationType? IRibbonCustomizationItem.CustomizationType
        {
            get { return base.CustomizationType; }
            set { base.CustomizationType = value; }
        }

        bool? IRibbonCustomizationItem.IsCustomItem
        {
            get { return base.IsCustomItem; }
            set { base.IsCustomItem = value; }
        }

        #endregion
    }
}
