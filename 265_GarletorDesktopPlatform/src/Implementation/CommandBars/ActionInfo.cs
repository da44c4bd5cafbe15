/*
 * Adapts a plugin extension whose attribute is an ActionAttribute into action information. Most
 * properties read straight from that attribute, the icon is loaded from the plugin's resources,
 * and the action object itself is created lazily.
 */
using Garletor.Core.PluginFramework;
using Garletor.Desktop.Platform.CommandBars;
using System.Drawing;

namespace Garletor.Desktop.Platform.Implementation.CommandBars
{
	class ActionInfo : IActionInfo
	{
		private readonly IExtension _extension;
		private IAction _lazyAction;
		private readonly ActionAttribute _actionAttribute;

		public ActionInfo(IExtension extension)
		{
			_extension = extension;
			// The cast expects the extension's attribute to be an ActionAttribute; any other type
			// throws InvalidCastException here.
			_actionAttribute = (ActionAttribute)_extension.ExtensionAttribute;
		}

		#region IActionInfo Members

		public string Id
		{
			get { return _actionAttribute.Id; }
		}

		public string Name
		{
			get { return _actionAttribute.Name; }
		}

		public string Description
		{
			get { return _actionAttribute.Description; }
		}

		public string Category
		{
			get { return _actionAttribute.Category; }
		}

		public bool CanChangeShortcuts
		{
			get { return _actionAttribute.CanChangeShortcut; }
		}

		public Icon Icon
		{
			get
			{
				// No icon name means no icon, so the plugin resources are not queried.
				if (_actionAttribute.Icon == null)
				{
					return null;
				}
				return _extension.Plugin.GetPluginResource<Icon>(_actionAttribute.Icon);
			}
		}

		public Garletor.Desktop.Platform.CommandBars.IActionContext Context
		{
			get { return new ActionContext(_actionAttribute.TargetCommandBarSiteType, _actionAttribute.TargetCommandBarSiteId); }
		}

		public bool IsActionCreated
		{
			get { return _lazyAction != null; }
		}

		public Garletor.Desktop.Platform.CommandBars.IAction Action
		{
			get
			{
				// The action is created and initialised once, on first access; IsActionCreated
				// reports whether that has happened yet.
				if (_lazyAction == null)
				{
					_lazyAction = (Garletor.Desktop.Platform.CommandBars.IAction)_extension.CreateInstance();
					_lazyAction.Init();
				}
				return _lazyAction;
			}
		}

		public bool VisibleToUsers
		{
			get { return _actionAttribute.VisibleToUsers; }
		}
		#endregion

		public override string ToString()
		{
			return Id;
		}
	}
}
