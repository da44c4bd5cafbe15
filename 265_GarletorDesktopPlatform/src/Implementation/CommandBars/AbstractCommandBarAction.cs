using System;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.Implementation.CommandBars
{
	/// <summary>
	/// Represents the abstract implementation of a command bar action: an item that shows one
	/// action and follows its state.
	/// </summary>
	public abstract class AbstractCommandBarAction : AbstractCommandBarItem, ICommandBarAction
	{
		private readonly IAction _action;
		private bool _showIcon = true;
		private bool _showText;
		private string _text;

		/// <summary>
		/// Null means no override, so Visible falls back to the action's Available state.
		/// </summary>
		private bool? _visible;

		/// <summary>
		/// The item subscribes to the action's PropertyChanged, so the action keeps it reachable
		/// for as long as the subscription lasts.
		/// </summary>
		protected AbstractCommandBarAction(IAction action)
			: base(action.Id)
		{
			_action = action;
			_action.PropertyChanged += Action_PropertyChanged;
		}

		#region ICommandBarAction members

		/// <summary>
		/// Occurs when this action has been executed.
		/// </summary>
		public event EventHandler Executed;

		/// <summary>
		/// Gets the action implementation object.
		/// </summary>
		public IAction Action => _action;

		/// <summary>
		/// Executes this action.
		/// </summary>
		public abstract void Execute();

		/// <summary>
		/// Enabled always mirrors the wrapped action; change the action's Enabled instead.
		/// </summary>
		public override bool Enabled
		{
			get { return Action.Enabled; }
			set { throw new InvalidOperationException(); }
		}

		/// <summary>
		/// A value set here wins over the action; until then the item follows Action.Available.
		/// </summary>
		public override bool Visible
		{
			get { return _visible ?? Action.Available; }
			set
			{
				_visible = value;
				OnVisibleChanged();
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the label is to be displayed.
		/// </summary>
		public bool ShowText
		{
			get { return _showText; }
			set
			{
				if (_showText != value)
				{
					_showText = value;
					OnShowTextChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the icon is to be displayed.
		/// </summary>
		public bool ShowIcon
		{
			get { return _showIcon; }
			set
			{
				if (_showIcon != value)
				{
					_showIcon = value;
					OnShowIconChanged();
				}
			}
		}

		/// <summary>
		/// A null override falls back to the action's own text, so assigning null restores it.
		/// </summary>
		public string Text
		{
			get { return _text ?? Action.Text; }
			set
			{
				_text = value;
				OnTextChanged();
			}
		}

		#endregion

		/// <summary>
		/// Brings the native tool up to date with the given properties of the action.
		/// </summary>
		public abstract void Update(ActionProperties properties);

		/// <summary>
		/// The menu shortcut for a key combination; the two enumerations share their values.
		/// </summary>
		protected internal static Shortcut ConvertKeysToShortcut(Keys keys)
		{
			return (Shortcut)keys;
		}

		/// <summary>
		/// Called last in the property-change handler, after the visibility and enabled
		/// notifications have run.
		/// </summary>
		protected abstract void OnActionPropertyChanged(ActionPropertyChangedEventArgs e);

		protected virtual void OnShowTextChanged()
		{
		}

		protected virtual void OnTextChanged()
		{
		}

		protected virtual void OnShowIconChanged()
		{
		}

		/// <summary>
		/// Invokes the Executed event.
		/// </summary>
		protected virtual void OnExecuted()
		{
			Executed?.Invoke(this, EventArgs.Empty);
		}

		private void Action_PropertyChanged(object sender, ActionPropertyChangedEventArgs e)
		{
			// Availability changes refresh the containing command bar before this item raises its
			// own visibility notification.
			if ((e.Properties & ActionProperties.Available) != 0)
			{
				if (Parent != null)
				{
					// Ribbon groups are shown through their tab, so an item inside a group that
					// sits on a tab updates the tab's parent bar.
					if (Parent is IRibbonGroup parentRibbonGroup && parentRibbonGroup.Parent != null)
					{
						if (parentRibbonGroup.Parent is IRibbonTab parentRibbonTab && parentRibbonTab.Parent != null)
						{
							parentRibbonTab.Parent.UpdateCommandBar(force: true);
						}
					}
					else
					{
						Parent.UpdateCommandBar(force: true);
					}

					// The outermost of the parent menus is refreshed too, so its height follows the
					// items shown.
					if (Parent is IMenu parentMenu)
					{
						var outerMenu = parentMenu;
						while ((outerMenu = outerMenu.Parent as IMenu) != null)
						{
							parentMenu = outerMenu;
						}

						parentMenu.UpdateCommandBar(force: true);
					}
				}

				OnVisibleChanged();
			}

			if ((e.Properties & ActionProperties.Enabled) != 0)
			{
				OnEnabledChanged();
			}

			// Always called, even when neither Available nor Enabled changed.
			OnActionPropertyChanged(e);
		}
	}
}
