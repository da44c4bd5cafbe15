/*
 * Adapts a dynamic action to IActionInfo. Id, name, description and icon come from the action's
 * Id, Text, ToolTipText and Icon, while category, shortcuts and context are fixed values.
 */
using System;
using System.Drawing;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars
{
	/// <summary>
	/// Represents an action that is yet to be resolved or is not known
	/// </summary>
	internal class UnknownDynamicActionInfo : IActionInfo
	{
		private ActionService _actionService;
		private IDynamicAction _action;

		public UnknownDynamicActionInfo(ActionService actionService, IDynamicAction action)
		{
			_actionService = actionService;
			_action = action;
		}

		#region IActionInfo Members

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
			get { return _action.ToolTipText;  }
		}

		public string Category
		{
			get { return null; }
		}

		public bool CanChangeShortcuts
		{
			get { return false; }
		}

		/// <summary>
		/// Always an empty array; setting it throws InvalidOperationException, consistent with
		/// CanChangeShortcuts being false.
		/// </summary>
		public System.Windows.Forms.Keys[] Shortcuts
		{
			get { return new System.Windows.Forms.Keys[0]; }
			set
			{
				throw new InvalidOperationException();
			}
		}

		/// <summary>
		/// A new context on each read, targeting PluginTargetCommandBarSiteType.Window and passing
		/// null for its other argument.
		/// </summary>
		public IActionContext Context
		{
			get { return new ActionContext(PluginTargetCommandBarSiteType.Window, null); }
		}

		/// <summary>
		/// True because the action object is supplied at construction.
		/// </summary>
		public bool IsActionCreated
		{
			get { return true; }
		}

		public IAction Action
		{
			get { return _action; }
		}

		/// <summary>
		/// Does nothing, since these shortcuts cannot change.
		/// </summary>
		public void ResetShortcuts()
		{
			
		}

		public Icon Icon
		{
			get
			{
                if (_action == null)
                    return null;
                
                return _action.Icon;
			}
		}
		#endregion

		public override string ToString()
		{
			return Id;
		}
	}
}
