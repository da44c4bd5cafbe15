/*
 * A gallery item on a command bar that holds actions. Actions are added one at a time or as an
 * array, removed or cleared, and read back through Actions. It also has a Showing event, SetFocus
 * and DropDown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
    public interface ICommandBarPopupGallery : ICommandBarItem, IRibbonCustomizationItem
    {
        event EventHandler Showing;

        string Text { get; set; }

        Icon Icon { get; set; }

        string KeyTip { get; set; }

        Shortcut Shortcut { get; set; }

        void Add(IAction action);

        void AddRange(IAction[] actions);

        void Remove(IAction action);

        void Clear();

        IEnumerable<IAction> Actions { get; }

        /// <summary>
        /// A group is given as an id, its display text and an array of item strings.
        /// </summary>
        void AddGroup(string id, string text, string[] items);

        void SetFocus();

        void DropDown();
    }
}
