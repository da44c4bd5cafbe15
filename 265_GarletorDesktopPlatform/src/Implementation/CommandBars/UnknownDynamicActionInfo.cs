/*
 * Adapts an already-built dynamic action to the action info interface. Id, name, description and
 * icon come from the action, and the remaining members return fixed values.
 */
using System;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.Desktop.Platform.Implementation.CommandBars
{
    /// <summary>
    /// Used to maintain backwards compatibility with dynamically generated plugin actions
    /// </summary>
    internal class UnknownDynamicActionInfo : IActionInfo
    {
        private readonly IDynamicAction _action;

        public UnknownDynamicActionInfo(IDynamicAction action)
        {
            _action = action;
        }

        public string Id
        {
            get { return _action.Id; }
        }

        public string Name
        {
            get { return _action.Text; }
        }

        public string Description
        {
            get { return _action.ToolTipText; }
        }

        /// <summary>
        /// Fixed values: no category, shortcut editing off, always visible, and always created,
        /// since the action exists from construction.
        /// </summary>
        public string Category
        {
            get { return null; }
        }

        public bool CanChangeShortcuts
        {
            get { return false; }
        }

        public bool VisibleToUsers
        {
            get { return true; }
        }

        public IActionContext Context
        {
            // Returns a fresh context on each read, with an Unknown site type and no second
            // argument.
            get { return new ActionContext(Garletor.Platform.Interfaces.CommandBars.PluginTargetCommandBarSiteType.Unknown, null); }
        }

        public bool IsActionCreated
        {
            get { return true; }
        }

        public IAction Action
        {
            get { return _action; }
        }

        public Icon Icon
        {
            // Only Icon tolerates a null action, in which case it yields null; Id, Name and
            // Description dereference the action directly.
            get { return _action?.Icon; }
        }

        public override string ToString()
        {
            return Id;
        }
    }
}
