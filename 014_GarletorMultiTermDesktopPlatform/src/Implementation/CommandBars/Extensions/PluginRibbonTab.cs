using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Extensions;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars.Extensions
{
    /// <summary>
    /// PluginRibbonTab class is in charge of creating the designated
    /// RibbonTab with its name and letting the plugin fill it in.
    /// </summary>
    internal class PluginRibbonTab
    {
        private PluginRibbonTabDescriptor _descriptor;
        private IRibbonTab _tab;

        public PluginRibbonTab(
            IStudioWindow window, 
            PluginRibbonTabDescriptor descriptor,
            IConditionInitializer conditionInitializer)
        {
            _descriptor = descriptor;

            // The tab is created before the plug-in instance so FillRibbonTab always receives an
            // existing tab; the condition initializer is not used here.
            _tab = InternalUIFactory.Instance.CreateRibbonTab(window, descriptor.Id, descriptor.Name);

            // A descriptor whose instance is not an IPluginRibbonTab still yields a tab, created
            // with the descriptor's id and name, that stays empty.
            IPluginRibbonTab ribbonTab = descriptor.CreateInstance() as IPluginRibbonTab;
            if (ribbonTab != null)
            {
                ribbonTab.FillRibbonTab(_tab);
            }
        }

        public IRibbonTab Tab
        {
            get { return _tab; }
        }
    }
}
