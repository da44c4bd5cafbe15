/*
 * Presents a menu that shows one current action out of several. Pressing the menu runs the current
 * action, and running an item makes it current when AllowCurrentActionChange is set. Each action
 * item is watched for execution and property changes. Changes to Enabled re-pick an enabled
 * current action, and other property changes are either applied at once or collected while command
 * bar updates are suspended. Text and icon follow the current action unless changing the current
 * action is disallowed and an override has been given.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Implementation.CommandBars;
using Garletor.Platform.Interfaces;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Platform.UI
{
	internal class IgCommandBarDynamicActionMenu : IgAbstractCommandBarActionMenu, ICommandBarDynamicActionMenu
	{
		private ICommandBarAction _currentCommandBarAction;
		private IReadOnlyList<ICommandBarAction> _lazyCommandBarActionCollection;
		private bool _visible = true;
		private bool _enabled = true;
		private string _overrideText;
		private Icon _overrideIcon;
		private readonly ICommandBars _commandBars;
		private readonly IActionService _actionService;

		public bool AllowCurrentActionChange { get; set; } = true;

		public bool AllowToggle { get; set; } = true;

		public IgCommandBarDynamicActionMenu(
			IStudioWindow window,
			string id, 
			IEnumerable<IAction> actions,
			ICommandBars commandBars,
			IActionService actionService)
			: base(
				window,
				id,
				actions,
				actionService,
				commandBars)
		{
			// Starts with the first action, or null when there are none.
			CurrentAction = _commandBarActions.FirstOrDefault();
			UpdateEnabled();
			_commandBars = commandBars;
			_actionService = actionService;
		}

		public override void Create(INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
		{
			base.Create(nativeCommandBarItemCollection, index);

			// In ImageAndText style the drop-down arrow is drawn inside the tool area.
			if (_menu != null && Style == ActionStyle.ImageAndText)
			{
				_menu.DropDownArrowStyle = DropDownArrowStyle.InToolArea;
			}
		}

		protected override void OnItemAdded(ICommandBarItem item, int index)
		{
			base.OnItemAdded(item, index);

			if (item is ICommandBarAction action)
			{
				action.Executed += OnActionExecuted;
				action.Action.PropertyChanged += OnActionPropertyChanged;
			}
		}

		/// <summary>
		/// If the removed item was current, the first remaining action (or null) becomes current.
		/// The field is set directly, so CurrentActionChanged is not raised.
		/// </summary>
		protected override void OnItemRemoved(ICommandBarItem item, int index)
		{
			base.OnItemRemoved(item, index);

			if (item is ICommandBarAction action)
			{
				action.Executed -= OnActionExecuted;
				action.Action.PropertyChanged -= OnActionPropertyChanged;

				if (_currentCommandBarAction == action)
				{
					_currentCommandBarAction = _commandBarActions.Count > 0 ? _commandBarActions[0] : null;
				}
			}
		}

		public event System.EventHandler CurrentActionChanged;

		/// <summary>
		/// The setter refreshes every property and raises CurrentActionChanged even when the same
		/// action is assigned again.
		/// </summary>
		public ICommandBarAction CurrentAction
		{
			get => _currentCommandBarAction;
			set
			{
				_currentCommandBarAction = value;
				Update(ActionProperties.All);
				CurrentActionChanged?.Invoke(this, System.EventArgs.Empty);
			}
		}

		/// <summary>
		/// Created once as a read-only view over _commandBarActions, so later additions and
		/// removals show through it.
		/// </summary>
		public IReadOnlyList<ICommandBarAction> Actions
		{
			get
			{
				if (_lazyCommandBarActionCollection == null)
				{
					_lazyCommandBarActionCollection = new ReadOnlyCollection<ICommandBarAction>(_commandBarActions);
				}

				return _lazyCommandBarActionCollection;
			}
		}

		public ActionStyle Style { get; set; }

		public bool Checked
		{
			get => _menu.Checked;
			set
			{
				if (_menu != null)
				{
					_menu.Checked = value;
					// Setting Checked re-enables toggling for the next Execute.
					AllowToggle = true;
				}
			}
		}

		public override bool Enabled

		{
			get => _enabled;
			set
			{
				_enabled = value;
				if (_menu != null)
				{
					_menu.SharedProps.Enabled = _enabled;
				}
			}
		}

		public override bool Visible
		{
			// Visible only when the flag is set and at least one visible item is not a separator.
			// A menu holding only separators reports false.
			get =>  _visible && Items.Any(item => item.Visible && !(IsCommandBarSeparator(item)));
			set => _visible = value;
		}

		public override string Text
		{
			get
			{
				// The override is used only when the current action may not change. Otherwise Text
				// is stored but still read from the current action.
				if (!AllowCurrentActionChange && !string.IsNullOrEmpty(_overrideText))
				{
					return _overrideText;
				}

				return CurrentAction.Action.Text;
			}
			set
			{
				_overrideText = value;
				Update(ActionProperties.Text);
			}
		}

		public override System.Drawing.Icon Icon
		{
			get
			{
				if (!AllowCurrentActionChange && _overrideIcon != null)
				{
					return _overrideIcon;
				}

				return CurrentAction.Action.Icon;
			}
			set
			{
				_overrideIcon = value;
				Update(ActionProperties.Icon);
			}
		}

		public override IAction Action => CurrentAction.Action;

		public override void MarkUpdateRequired()
		{
			base.MarkUpdateRequired();
			// Marks the parent as well, so the containing bar refreshes this menu.
			Parent?.MarkUpdateRequired();
		}

		private void OnActionExecuted(object sender, System.EventArgs e)
		{
			if (!AllowCurrentActionChange)
			{
				return;
			}

			// Sender is the command bar action that raised Executed.
			var action = (ICommandBarAction)sender;
			CurrentAction = action;
		}
		private void OnActionPropertyChanged(object sender, ActionPropertyChangedEventArgs e)
		{
			if (e.ContainsProperty(ActionProperties.Enabled))
			{
				UpdateEnabled();
			}

			// While updates are suspended, changed properties are OR-ed into the pending set for a
			// later update. The Enabled check above runs either way.
			if (_commandBars.UpdatesSuspended)
			{
				_propertiesToUpdate |= e.Properties;
				return;
			}

			Update(e.Properties);
		}

		public override void Execute()
		{
			// Runs the current action with origin Button and passes AllowToggle through.
			_actionService.ExecuteAction(CurrentAction.Action, ActionOrigin.Button, AllowToggle);
		}

		/// <summary>
		/// For example, with actions A (disabled) and B (enabled) and A current, B becomes current
		/// and the menu is enabled. If all actions are disabled, the first one becomes current and
		/// the menu is disabled. When the current action may not change, it is kept and the menu
		/// only mirrors its Enabled.
		/// </summary>
		private void UpdateEnabled()
		{
			if (AllowCurrentActionChange && CurrentAction != null)
			{
				// Find an enabled action
				if (!CurrentAction.Enabled)
				{
					foreach (var commandBarAction in _commandBarActions)
					{
						if (commandBarAction.Enabled)
						{
							CurrentAction = commandBarAction;
							break;
						}
					}
				}

				// If no enabled action, use the first
				if (!CurrentAction.Enabled)
				{
					CurrentAction = _commandBarActions[0];
				}
			}

			if (CurrentAction != null)
			{
				Enabled = CurrentAction.Enabled;
			}
		}

		#region IRibbonCustomizationItem

		/// <summary>
		/// Explicit interface members forward to the base class properties.
		/// </summary>
		CustomizationType? IRibbonCustomizationItem.CustomizationType { get => base.CustomizationType; set => base.CustomizationType = value; }

		bool? IRibbonCustomizationItem.IsCustomItem { get => base.IsCustomItem; set => base.IsCustomItem = value; }
		#endregion
	}
}
