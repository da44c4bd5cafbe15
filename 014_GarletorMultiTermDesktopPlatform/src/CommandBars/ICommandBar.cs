/*
 * Contract for a bar of command items that has an Id and belongs to a studio window. Items are
 * added, inserted and removed by position, by a neighbour's id or by reference, and each change
 * comes with a before event and an after event. The Create* factory methods return new items of
 * each kind, which the ICommandBarItem overloads then take. The overloads that take an action id
 * or a dynamic action return an ICommandBarAction, while those that take a ready item return
 * nothing. Nested bars, menus, ribbon tabs and groups are reached by path.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
    public interface ICommandBar
    {
        /// <summary>
        /// Events come in pairs for both adding and removing: a Before event whose args are
        /// CommandBarItemCancelEventArgs, then an after event with CommandBarItemEventArgs.
        /// </summary>
        event EventHandler<CommandBarItemCancelEventArgs> BeforeItemAdded;
        event EventHandler<CommandBarItemEventArgs> ItemAdded;
        event EventHandler<CommandBarItemCancelEventArgs> BeforeItemRemoved;
        event EventHandler<CommandBarItemEventArgs> ItemRemoved;

        string Id { get; }
        string Name { get; set; }
        string Description { get; set; }

        IStudioWindow Window { get; }

        /// <summary>
        /// Each Find*ByPath method takes a path string and returns an item, bar, menu, ribbon tab
        /// or ribbon group, typed by the method chosen.
        /// </summary>
        ICommandBarItem FindByPath(string itemPath);

        ICommandBar FindCommandBarByPath(string commandBarPath);

        IMenu FindMenuByPath(string menuPath);

        IRibbonTab FindRibbonTabByPath(string path);

        IRibbonGroup FindRibbonGroupByPath(string path);

        /// <summary>
        /// Looks an item up by its id, where FindByPath takes a path.
        /// </summary>
        ICommandBarItem this[string itemId] { get; }

        CommandBarItemCollection Items { get; }

        /// <summary>
        /// UpdateRequired reads the state that MarkUpdateRequired sets, and UpdateCommandBar takes
        /// a force flag.
        /// </summary>
        bool UpdateRequired { get; }

        void MarkUpdateRequired();

        /// <summary>
        /// There are four placements, each offered for an action id, a dynamic action and a ready
        /// item: append, before the item with a given id, after it, or at an index.
        /// </summary>
        ICommandBarAction Add(string actionId);

        ICommandBarAction InsertBefore(string itemId, string actionId);

        ICommandBarAction InsertAfter(string itemId, string actionId);

        ICommandBarAction Insert(int index, string actionId);

        ICommandBarAction Add(IDynamicAction action);

        ICommandBarAction InsertBefore(string itemId, IDynamicAction action);

        ICommandBarAction InsertAfter(string itemId, IDynamicAction action);

        ICommandBarAction Insert(int index, IDynamicAction action);

        void Add(ICommandBarItem item);

        void InsertBefore(string itemId, ICommandBarItem item);

        void InsertAfter(string itemId, ICommandBarItem item);

        void Insert(int index, ICommandBarItem item);

        /// <summary>
        /// The range forms place an array of items using the same four placements.
        /// </summary>
        void AddRange(ICommandBarItem[] items);

        void InsertRangeBefore(string itemId, ICommandBarItem[] items);

        void InsertRangeAfter(string itemId, ICommandBarItem[] items);

        void InsertRange(int index, ICommandBarItem[] items);

        /// <summary>
        /// Removal works by id, by item reference or by index, and Clear empties the bar.
        /// </summary>
        void Remove(string itemId);

        void Remove(ICommandBarItem item);

        void RemoveAt(int index);

        void Clear();

        void UpdateCommandBar(bool force);

        /// <summary>
        /// Factory methods return new items of each kind, ready for the ICommandBarItem overloads
        /// above.
        /// </summary>
        ICommandBarAction CreateCommandBarAction(string actionId);

        ICommandBarDynamicActionMenu CreateCommandBarDynamicActionMenu(string actionMenuId, params string[] actionIds);

        ICommandBarActionMenu CreateCommandBarActionMenu(string actionId, string[] actionIds);

        ICommandBarActionMenu CreateCommandBarActionMenu(string id, string actionId, string[] actionIds);

        ICommandBarMenu CreateCommandBarMenu(string id, string[] actionIds);

        ICommandBarMenu CreateCommandBarMenu(string id, string text, string[] actionIds);

        ICommandBarMenu CreateCommandBarMenu(string id, string text, Icon icon, string[] actionIds);

        ICommandBarMenu CreateCommandBarMenu(string id, string text, string tooTip, Icon icon, string[] actionIds);

        /// <summary>
        /// Because this overload takes its action ids as params, they can be listed inline after
        /// the size.
        /// </summary>
        ICommandBarMenu CreateCommandBarMenu(string id, string text, string tooTip, Icon icon, ActionSize size, params string[] actionIds);

        ICommandBarActionWithPopup CreateCommandBarActionWithPopup(string actionId);

        ICommandBarAction CreateCommandBarAction(IDynamicAction action);

        ICommandBarActionWithPopup CreateCommandBarActionWithPopup(IDynamicActionWithPopup action);

        ICommandBarControl CreateCommandBarControl(string id, string name, Control control);

        ICommandBarLabel CreateCommandBarLabel(string id);

        ICommandBarComboBox CreateCommandBarComboBox(string id);

        ICommandBarSearchComboBox CreateCommandBarSearchComboBox(string id);

        ICommandBarPopupGallery CreateCommandBarPopupGallery(string id, string text);

        ICommandBarPopupControlContainer CreatePopupControlContainer(string id, string text);

        ICommandBarSeparator CreateCommandBarSeparator(string id);

        IMenu CreateMenu(string id, string text);
    }
}
