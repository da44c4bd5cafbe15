/*
 * A combo box that adds a Search event and InactiveText to everything ICommandBarComboBox offers.
 */
using System;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
    public interface ICommandBarSearchComboBox : ICommandBarComboBox, ICommandBarItem, IRibbonCustomizationItem
    {
        string InactiveText { get; set; }

        event EventHandler Search;
    }
}
