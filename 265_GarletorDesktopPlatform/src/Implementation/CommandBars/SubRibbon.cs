/*
 * Exposes a parent ribbon as a SubCommandBar. The tab list and the selected tab are read from and
 * written to the parent ribbon, which is kept in a field typed as IRibbon.
 */
using System.Collections.Generic;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.Implementation.CommandBars
{
    internal class SubRibbon : SubCommandBar, ISubRibbon
    {
        private readonly IRibbon _parentRibbon;

        public SubRibbon(IRibbon parentRibbon, IActionService actionService) : base(parentRibbon, actionService)
        {
            _parentRibbon = parentRibbon;
        }

        public IEnumerable<IRibbonTab> Tabs
        {
            get
            {
                // Returns the parent's tabs as they are, not this bar's cached tab wrappers.
                return _parentRibbon.Tabs;
            }
        }

        public IRibbonTab SelectedTab
        {
            get
            {
                return _parentRibbon.SelectedTab;
            }
            set
            {
                _parentRibbon.SelectedTab = value;
            }
        }
    }
}
