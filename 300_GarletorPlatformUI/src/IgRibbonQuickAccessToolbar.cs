/*
 * Wraps the ribbon's Quick Access Toolbar as a platform command bar whose items live in the native
 * toolbar's tool collection, passed to the base constructor. Before each item is added, saved
 * settings under "Ribbon.QAT.Locations" decide whether it shows. Dispose disposes every item
 * currently held.
 */
using System;
using Infragistics.Win.UltraWinToolbars;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Implementation.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Platform.UI.Ribbon_Customization;

namespace Garletor.Platform.UI
{
    class IgRibbonQuickAccessToolbar : IgCommandBar, IRibbonQuickAccessToolbar
    {
        public IgRibbonQuickAccessToolbar(IStudioWindow window, string id, QuickAccessToolbar nativeQAT)
            : base(window, id, nativeQAT.Tools)
        { }

        public void Dispose()
        {
            foreach (var item in Items)
            {
                item.Dispose();
            }
        }

        /// <summary>
        /// Looks up the saved entry by item id alone, with no tab or group path. An entry hides the
        /// item only for DeleteItem and shows it for any other type or none, then copies
        /// IsCustomItem. An item without an entry keeps its visibility and is marked not custom.
        /// Nothing changes when the settings group is missing.
        /// </summary>
        protected override void OnBeforeItemAdded(ICommandBarItem item, int index)
        {
            RibbonCustomizationQATSettingsGroup ribbonQatSettings = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<RibbonCustomizationQATSettingsGroup>("Ribbon.QAT.Locations");
            if (ribbonQatSettings != null)
            {
                var currentItem = ribbonQatSettings.GetSetting(item.Id);
                if (currentItem != null)
                {
                    if (currentItem.CustomizationType.HasValue)
                    {
                        if (currentItem.CustomizationType.Value == Garletor.Platform.Interfaces.CommandBars.CustomizationType.DeleteItem)
                        {
                            item.SetVisibility(false);
                        }
                        else
                        {
                            item.SetVisibility(true);
                        }
                    }
                    else
                    {
                        item.SetVisibility(true);
                    }

                    item.IsCustomItem = currentItem.IsCustomItem;
                }
                else
                {
                    item.IsCustomItem = false;
                }
            }
        }
    }
}
