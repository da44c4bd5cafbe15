/*
 * Manages a window's toolbars. Toolbars are added from an id, name and description with optional
 * starting visibility, found by index or id, removed by reference or id, and enumerated. Sub
 * toolbars go through a given ISubToolBarManager and are removed through their own call. Events
 * report toolbars shown, hidden, added and removed, plus Updated.
 */
using System;
using System.Collections.Generic;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
    public interface IToolBarManager : IEnumerable<IToolBar>
    {
        event EventHandler<ToolBarEventArgs> ToolBarShown;
        event EventHandler<ToolBarEventArgs> ToolBarHidden;
        event EventHandler<ToolBarEventArgs> ToolBarAdded;
        event EventHandler<ToolBarEventArgs> ToolBarRemoved;
        event EventHandler Updated;

        IStudioWindow Window { get; }

        /// <summary>
        /// There are two indexers: one by position, with Count giving the number of toolbars, and
        /// one by toolbar id.
        /// </summary>
        IToolBar this[int index] { get; }

        IToolBar this[string toolBarId] { get; }

        int Count { get; }

        /// <summary>
        /// The three AddToolBar overloads differ only in how the starting visibility is given: not
        /// at all, as a bool, or as a ToolBarDefaults.
        /// </summary>
        IToolBar AddToolBar(string id, string name, string description);

        IToolBar AddToolBar(string id, string name, string description, bool defaultVisibility);

        IToolBar AddToolBar(string id, string name, string description, ToolBarDefaults defaults);

        void Remove(IToolBar toolBar);

        void Remove(string toolBarId);

        void Update(bool force);

        void SaveState();

        /// <summary>
        /// Sub toolbars have their own path: RemoveSubToolBar takes the ISubToolBar that an
        /// AddSubToolBar call returned.
        /// </summary>
        ISubToolBar AddSubToolBar(ISubToolBarManager subToolBarManager, string id, string name, string description, bool defaultVisibility);

        ISubToolBar AddSubToolBar(ISubToolBarManager subToolBarManager, string id, string name, string description, ToolBarDefaults defaults);

        void RemoveSubToolBar(ISubToolBar subToolBar);
    }
}
