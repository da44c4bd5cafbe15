using System;


namespace Garletor.Desktop.Platform.CommandBars
{
    /// <summary>
    /// A command bar (ribbon, tab, group, menu, toolbar, status bar): its items by id and path, and
    /// the means to add, insert and remove them.
    /// </summary>
    public interface ICommandBar
    {
        event EventHandler<CommandBarItemEventArgs> ItemAdded;

        event EventHandler<CommandBarItemEventArgs> ItemRemoved;

        string Id { get; }

        string Name { get; set; }

        string Description { get; set; }

        /// <summary>
        /// The item at a path of ids separated by '/', or null.
        /// </summary>
        ICommandBarItem FindByPath(string itemPath);

        IRibbonTab FindRibbonTabByPath(string path);

        IRibbonGroup FindRibbonGroupByPath(string path);

        ICommandBarItem this[string itemId] { get; }

        CommandBarItemCollection Items { get; }

        /// <summary>
        /// True when the items changed since the command bar was last drawn.
        /// </summary>
        bool UpdateRequired { get; }

        void MarkUpdateRequired();

        ICommandBarAction Add(string actionId);

        ICommandBarAction InsertBefore(string itemId, string actionId);

        ICommandBarAction InsertAfter(string itemId, string actionId);

        ICommandBarAction Add(IDynamicAction action);

        ICommandBarAction Insert(int index, IDynamicAction action);

        void Insert(int index, ICommandBarItem item);

        void AddRange(ICommandBarItem[] items);

        void RemoveAt(int index);

        void Add(ICommandBarItem item);

        void InsertBefore(string itemId, ICommandBarItem item);

        void InsertAfter(string itemId, ICommandBarItem item);

        void Remove(string itemId);

        void Remove(ICommandBarItem item);

        void Clear();

        void UpdateCommandBar(bool force = false);

        ICommandBarAction CreateCommandBarAction(string actionId);

        ICommandBarAction CreateCommandBarAction(IDynamicAction action);
    }
}
