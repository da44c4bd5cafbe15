/*
 * A combo box placed on a command bar. Its choices are held in an observable Items collection, and
 * the selection is read or set by item or by index. SelectedIndexChanged, TextChanged and KeyDown
 * report input, and Font is read-only.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
    public interface ICommandBarComboBox : ICommandBarItem, IRibbonCustomizationItem
    {
        CommandBarComboBoxDropDownStyle DropDownStyle { get; set; }

        object SelectedItem { get; set; }

        int SelectedIndex { get; set; }

        int Width { get; set; }

        string Text { get; set; }

        string ToolTipText { get; set; }

        string Caption { get; set; }

        string KeyTip { get; set; }

        Shortcut Shortcut { get; set; }

        AutoCompleteType AutoComplete { get; set; }

        bool Sorted { get; set; }

        Font Font { get; }

        /// <summary>
        /// Selects a span of the text, given by a start position and a length.
        /// </summary>
        void SetSelection(int start, int lenght);

        void SetFocus();

        /// <summary>
        /// ObservableCollection raises CollectionChanged on each add, remove or reset, so changes
        /// to the choices can be followed.
        /// </summary>
        ObservableCollection<object> Items { get; }

        event EventHandler SelectedIndexChanged;

        event EventHandler TextChanged;

        event KeyEventHandler KeyDown;
    }
}
