/*
 * Describes one plugin action declared by an extension's ActionAttribute. Metadata properties read
 * that attribute, and shortcut reads and writes go through the owning ActionService. The action
 * object itself is built only when Action is first read.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Garletor.Core.PluginFramework;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using System.Drawing;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars
{
	/// <summary>
	/// Represents an action information implementation.
	/// </summary>
	internal class ActionInfo : IActionInfo
	{
		private ActionService _actionService;
		private IExtension _extension;
		/// <summary>
		/// Stays null until Action is first read; IsActionCreated reports whether that has
		/// happened.
		/// </summary>
		private IAction _lazyAction;

		public ActionInfo(ActionService actionService, IExtension extension)
		{
			_actionService = actionService;
			_extension = extension;
		}

		public string Id
		{
			get { return ActionAttribute.Id; }
		}

		public string Name
		{
			get { return ActionAttribute.Name; }
		}

		public string Description
		{
			get { return ActionAttribute.Description; }
		}

		public string Category
		{
			get { return ActionAttribute.Category; }
		}

		public bool CanChangeShortcuts
		{
			get { return ActionAttribute.CanChangeShortcut; }
		}

		public Icon Icon
		{
			get
			{
				// An attribute without an icon yields null instead of looking up a plugin
				// resource.
				if(ActionAttribute.Icon == null) return null;
				return _extension.Plugin.GetPluginResource<Icon>(ActionAttribute.Icon);
			}
		}

		public Keys[] Shortcuts
		{
			get
			{
				return _actionService.GetShortcuts(this);
			}
			set
			{
				// The service drops this action's old shortcut mappings, stores the new keys under
				// its Id, re-adds the mappings and raises ShortcutsChanged.
				_actionService.UpdateShortcuts(this, value);
			}
		}

		public IActionContext Context
		{
			// Each read builds a fresh context from the attribute's target site type and ID.
			get { return new ActionContext(ActionAttribute.TargetCommandBarSiteType, ActionAttribute.TargetCommandBarSiteId); }
		}

		public bool IsActionCreated
		{
			get { return _lazyAction != null; }
		}

		public IAction Action
		{
		    get
		    {
                if (_lazyAction == null)
                {
                    // Created once, then initialised with the service's window before being cached
                    // and returned.
                    _lazyAction = (IAction) _extension.CreateInstance();
                    _lazyAction.Init(_actionService.Window);
                }
                return _lazyAction;
            }
        }

		public void ResetShortcuts()
		{
			_actionService.ResetShortcuts(this);
		}

		public override string ToString()
		{
			return Id;
		}

		[SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations", Justification="Not raising exceptions; unexpected plugin failures are handled in a later stage")]
		private ActionAttribute ActionAttribute
		{
			get
			{
				return (ActionAttribute)_extension.ExtensionAttribute;
			}
		}
	}
}
