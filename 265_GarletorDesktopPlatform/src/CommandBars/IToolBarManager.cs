using System;
using System.Collections.Generic;

namespace Garletor.Desktop.Platform.CommandBars
{
    /// <summary>
    /// Manage horizontal command bars dockable at the borders of the desktop application window
    /// </summary>
    public interface IToolBarManager : IEnumerable<IToolBar>
    {
        /// <summary>
        /// Notifies when a toolbar becomes visible
        /// </summary>
        event EventHandler<ToolBarEventArgs> ToolBarShown;

        /// <summary>
        /// Notifies when a toolbar is hidden
        /// </summary>
        event EventHandler<ToolBarEventArgs> ToolBarHidden;

        /// <summary>
        /// Notifies when a toolbar is added to the toolbar manager 
        /// </summary>
        event EventHandler<ToolBarEventArgs> ToolBarAdded;

        /// <summary>
        /// Notifies when a toolbar is removed from the toolbar manager
        /// </summary>
        event EventHandler<ToolBarEventArgs> ToolBarRemoved;

        /// <summary>
        /// Notifies when the toolbar manager has been updated
        /// </summary>
        event EventHandler Updated;

        /// <summary>
        /// Gets the toolbar at the specified index
        /// </summary>
        /// <param name="index">Toolbar index</param>
        /// <returns>The toolbar at the index</returns>
        IToolBar this[int index] { get; }

        /// <summary>
        /// Gets the toolbar with the specified id
        /// </summary>
        /// <param name="toolBarId">The id of the toolbar to retrieve</param>
        /// <returns>The toolbar at the id</returns>
        IToolBar this[string toolBarId] { get; }

        /// <summary>
        /// Creates and adds a toolbar to the toolbar manager
        /// </summary>
        /// <param name="id">Toolbar Id (optional)</param>
        /// <param name="name"> Toolbar name. If id is null or empty, the name is used to generate the id</param>
        /// <param name="description">Toolbar description</param>
        /// <returns>The new toolbar</returns>
        IToolBar AddToolBar(string id, string name, string description);

        /// <summary>
        /// Removes the specified toolbar from the manager
        /// </summary>
        /// <param name="toolBar">The toolbar to remove</param>
        void Remove(IToolBar toolBar);

        /// <summary>
        /// Removes the toolbar with the specified id
        /// </summary>
        /// <param name="toolBarId">The id of the toolbar to remove</param>
        void Remove(string toolBarId);

        /// <summary>
        /// Updates the toolbar manager
        /// </summary>
        /// <param name="force"></param>
        void Update(bool force);

        /// <summary>
        /// Saves the current state into Studio's settings folder
        /// </summary>
        void SaveState();

        /// <summary>
        /// Adds related toolbar to group the commands together
        /// </summary>
        /// <param name="subToolBarManager">Parent toolbar manager</param>
        /// <param name="id">The id of the toolbar</param>
        /// <param name="name">The name of the toolbar (might be used to build the Id, if missing)</param>
        /// <param name="description">The description of the toolbar</param>
        /// <param name="defaults">Default settings for the toolbar</param>
        /// <returns></returns>
        ISubToolBar AddSubToolBar(ISubToolBarManager subToolBarManager, string id, string name, string description, ToolBarDefaults defaults);

        /// <summary>
        /// Removes a sub-toolbar
        /// </summary>
        /// <param name="subToolBar">The sub-toolbar</param>
        void RemoveSubToolBar(ISubToolBar subToolBar);
    }
}
