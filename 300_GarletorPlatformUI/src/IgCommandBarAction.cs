using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Implementation.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Platform.UI
{
    /// <summary>
    /// Binds one action to a toolbar button. All placements of the action share one tool in the
    /// manager, keyed by TypedId, and each placement owns its own instance of it. Only the instance
    /// that created the shared tool (the master) updates shared properties and listens for shortcut
    /// and profile changes.
    /// </summary>
    internal class IgCommandBarAction : AbstractCommandBarAction
	{
		#region Private variables

		/// <summary>
		/// The instance placed in this command bar. It stays null until Create runs with a non-null
		/// Parent.
		/// </summary>
		private ButtonTool _lazyButtonTool;

		#endregion


		#region Constructor

		public IgCommandBarAction(IUserSettingsService userSettingsService, IAction action, IStudioWindow studioWindow, IActionService actionService, IFunctionalityFilter functionalityFilter)
			: base(action)
		{
			_actionService = actionService;
			_functionalityFilter = functionalityFilter;
			_userSettingsService = userSettingsService;
			_studioWindow = studioWindow;
		}

		#endregion


		#region Internal methods

		protected override void OnActionPropertyChanged(ActionPropertyChangedEventArgs e)
		{
			if (_lazyButtonTool != null)
			{
				// Changes are kept as flags while updates are suspended or the instance has no
				// owner yet. ApplySuspendedUpdates applies them later in one Update call.
				if (_studioWindow.CommandBars.UpdatesSuspended || _lazyButtonTool.OwnerIsNull)
				{
					_propertiesToUpdate |= e.Properties;
				}
				else
				{
					Update(e.Properties);
				}
			}
		}

		protected override void OnShowTextChanged()
		{
			base.OnShowTextChanged();

			// Unlike OnActionPropertyChanged, these handlers drop the change when the instance has
			// no owner instead of keeping it.
			if (_lazyButtonTool != null && !_lazyButtonTool.OwnerIsNull)
			{
				Update(ActionProperties.ShowText);
			}
		}

		protected override void OnTextChanged()
		{
			base.OnTextChanged();

			if (_lazyButtonTool != null && !_lazyButtonTool.OwnerIsNull)
			{
				Update(ActionProperties.Text);
			}
		}

		protected override void OnEnabledChanged()
		{
			base.OnEnabledChanged();

			if (_lazyButtonTool != null && !_lazyButtonTool.OwnerIsNull)
			{
				Update(ActionProperties.Enabled);
			}
		}

		protected override void OnShowIconChanged()
		{
			base.OnShowIconChanged();

			if (_lazyButtonTool != null && !_lazyButtonTool.OwnerIsNull)
			{
				Update(ActionProperties.Icon);
			}
		}

		public override void Execute()
		{
			// Writing Action.Checked can reach Execute again through UpdateSharedProperties. This
			// flag stops that nested call from running the action a second time.
			if (!_isUpdatingActionChecked)
			{
				// Copies the button's toggle state to the action before running it, so the command
				// sees the state the user just clicked.
				if (StateButtonTool != null && Action.Checked != StateButtonTool.Checked)
				{
					_isUpdatingActionChecked = true;
					Action.Checked = StateButtonTool.Checked;
					_isUpdatingActionChecked = false;
				}

				try
				{
					// OnExecuted runs even when the action throws.
					_actionService.ExecuteAction(Action, ActionOrigin.CommandBar, false);
				}
				finally
				{
					OnExecuted();
				}
			}
		}

		public override void Create(INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
		{
			IgCommandBarItemCollection igCommandBarItemCollection = (IgCommandBarItemCollection)nativeCommandBarItemCollection;

			// Get the manager from the collection object.
			var manager = igCommandBarItemCollection.Manager;

			// Create shared instance of native command bar item if necessary.
			if (_lazyButtonTool == null && Parent != null)
			{
				ButtonTool buttonTool = null;

				// Check if shared instance exists.
				if (manager.Tools.Exists(TypedId))
				{
					buttonTool = (ButtonTool)manager.Tools[TypedId];

					// Check if shared instance has any instance. If there aren't any instances, then we must remove it; otherwise, orphaned instances (see TA-2785) would remain.
					if (buttonTool.SharedProps.ToolInstances.Count == 0)
					{
						manager.Tools.Remove(buttonTool);
						buttonTool.Dispose();
						buttonTool = null;
					}

					// Check if action objects don't match after comparing by reference (this can happen when action object instances are recreated for some reason).
					if (buttonTool != null && buttonTool.Tag != Action)
					{
						var existingButtonToolTag = buttonTool.Tag as IAction;
						if (existingButtonToolTag == null || existingButtonToolTag.Id != Action.Id)
						{
							throw new StudioException(string.Format("Duplicate action id: '{0}'", Action.Id));
						}
						else
						{
							buttonTool.Tag = Action;
						}
					}
				}

				if (buttonTool == null)
				{
					if (Action.Style == ActionStyle.Button)
					{
						buttonTool = new ButtonTool(TypedId);
						buttonTool.Tag = Action;
						buttonTool.ToolClick += _lazyButtonTool_ToolClick;
					}
					else
					{
						var stateButtonTool = new StateButtonTool(TypedId)
						{
							MenuDisplayStyle = Action.Style == ActionStyle.DropDownButton ? StateButtonMenuDisplayStyle.DisplayCheckmark : StateButtonMenuDisplayStyle.DisplayToolImage
						};
						if (!string.IsNullOrEmpty(Action.ActionGroup))
						{
							// Buttons with the same ActionGroup share one OptionSet, so only one
							// of them is checked at a time.
							stateButtonTool.OptionSet = GetOrCreateOptionSet(manager);
						}
						stateButtonTool.Tag = Action;
						stateButtonTool.ToolClick += _lazyButtonTool_ToolClick;

						buttonTool = stateButtonTool;
					}

					// Create new shared instance of native command bar item.
					UpdateSharedProperties(buttonTool, ActionProperties.All);

					// Add to manager.
					manager.Tools.Add(buttonTool);

					// This instance now owns the shared properties. Any other instance that finds
					// the tool already present stays a non-master.
					_isMasterCommandBarAction = true;
				}
			}

			// If _lazyButtonTool was created within this command bar, then it will already exist in 'igCommandBarItemCollection.Tools', so we only add it to the collection if it is new.
			if (igCommandBarItemCollection.Tools.IndexOf(TypedId) == -1)
			{
				// Create instance of native command bar item and insert it into manager.
				_lazyButtonTool = (ButtonTool)igCommandBarItemCollection.Tools.InsertTool(index, TypedId);
				// The click handler reads this Tag to find which IgCommandBarAction to run.
				_lazyButtonTool.InstanceProps.Tag = this;

				// Apply suspended updates.
				ApplySuspendedUpdates();
				_studioWindow.CommandBars.ResumingUpdates += CommandBars_ResumingUpdates;

				if (_isMasterCommandBarAction)
				{
					_userSettingsService.CurrentUserProfileChanged += UserSettingsService_CurrentUserProfileChanged;
					_actionService.ShortcutsChanged += ActionService_ShortcutsChanged;
				}
			}

			// Update shared enabled state, which is invariant of parent.
			UpdateSharedProperties(_lazyButtonTool, ActionProperties.Enabled);

			// Force updates of all properties that depend on instance (they will not be applied anyway until the native command bar is visible).
			UpdateInstanceProperties(_lazyButtonTool, ActionProperties.All);
		}

		private void UserSettingsService_CurrentUserProfileChanged(object sender, EventArgs e)
		{
			if (_lazyButtonTool != null && !_lazyButtonTool.OwnerIsNull)
			{
				// Update shortcut text
				if (_studioWindow.CommandBars.UpdatesSuspended)
				{
					_propertiesToUpdate |= ActionProperties.Shortcut;
				}
				else
				{
					Update(ActionProperties.Shortcut);
				}
			}
		}

		private void ActionService_ShortcutsChanged(object sender, ActionInfoEventArgs e)
		{
			// The event fires for every action, so only changes for this action's id are handled.
			if (e.ActionInfo.Id == Id)
			{
				if (_lazyButtonTool != null && !_lazyButtonTool.OwnerIsNull)
				{
					// Update shortcut text
					if (_studioWindow.CommandBars.UpdatesSuspended)
					{
						_propertiesToUpdate |= ActionProperties.Shortcut;
					}
					else
					{
						Update(ActionProperties.Shortcut);
					}
				}
			}
		}

		private void CommandBars_ResumingUpdates(object sender, EventArgs e)
		{
			ApplySuspendedUpdates();
		}

		private void ApplySuspendedUpdates()
		{
			if (_propertiesToUpdate != ActionProperties.None)
			{
				Update(_propertiesToUpdate);
				_propertiesToUpdate = ActionProperties.None;
			}
		}

		private Infragistics.Win.UltraWinToolbars.OptionSet GetOrCreateOptionSet(Infragistics.Win.UltraWinToolbars.UltraToolbarsManager manager)
		{
			// Adds the option set on first use. The false argument is passed through to
			// OptionSets.Add as it stands.
			var index = manager.OptionSets.IndexOf(Action.ActionGroup);
			if (index == -1)
			{
				index = manager.OptionSets.Add(false, Action.ActionGroup);
			}

			return manager.OptionSets[index];
		}

		private void _lazyButtonTool_ToolClick(object sender, ToolClickEventArgs e)
		{
			// The click is routed through the clicked instance's Tag, not through this object. The
			// shared handler was attached by whichever action created the tool.
			if (e.Tool.InstanceProps != null)
			{
				var This = (IgCommandBarAction)e.Tool.InstanceProps.Tag;
				This.Execute();
			}
		}

		#endregion


		#region ICommandBarItem Members

		public override void Dispose()
		{
			if (_lazyButtonTool != null)
			{
				// Instance images are detached before they are disposed, so the tool never keeps a
				// disposed bitmap.
				var image = _lazyButtonTool.InstanceProps.AppearancesSmall.Appearance.Image as Bitmap;
				_lazyButtonTool.InstanceProps.AppearancesSmall.Appearance.Image = null;
				if (image != null)
				{
					image.Dispose();
				}

				image = _lazyButtonTool.InstanceProps.AppearancesLarge.Appearance.Image as Bitmap;
				_lazyButtonTool.InstanceProps.AppearancesLarge.Appearance.Image = null;
				if (image != null)
				{
					image.Dispose();
				}

				_lazyButtonTool.Dispose();
				_lazyButtonTool = null;
			}

			_studioWindow.CommandBars.ResumingUpdates -= CommandBars_ResumingUpdates;

			if (_isMasterCommandBarAction)
			{
				_userSettingsService.CurrentUserProfileChanged -= UserSettingsService_CurrentUserProfileChanged;
				_actionService.ShortcutsChanged -= ActionService_ShortcutsChanged;
			}
		}

		public override void Update(ActionProperties properties)
		{
			// Non-master placements update only their instance properties. Shared properties
			// belong to the master.
			if (_isMasterCommandBarAction)
			{
				UpdateSharedProperties(_lazyButtonTool, properties);
			}

			UpdateInstanceProperties(_lazyButtonTool, properties);
		}

		private void UpdateSharedProperties(ButtonTool buttonTool, ActionProperties properties)
		{
			var commandBarAction = buttonTool as StateButtonTool;

			// Update shared button tool if it exists
			if (buttonTool != null)
			{
				bool updateDescription = (properties & ActionProperties.Description) != 0;
				bool updateShowIcon = (properties & ActionProperties.Icon) != 0;
				bool updateShortcut = (properties & ActionProperties.Shortcut) != 0;
				bool updateEnabled = (properties & ActionProperties.Enabled) != 0;
				bool updateVisible = (properties & ActionProperties.Visible) != 0;
				bool updateChecked = (properties & ActionProperties.Checked) != 0;

				if (updateDescription || updateShortcut)
				{
					buttonTool.SharedProps.ToolTipText = ShortcutUtil.GetTooltipText(_actionService, Action);
				}

				if (updateShowIcon)
				{
					// Dispose existing bitmaps if any
					var icon = Action.Icon;

					// The old bitmaps are disposed before they are replaced. When the icon becomes
					// null, both the small and the large image are cleared.
					var oldSmallBitmap = buttonTool.SharedProps.AppearancesSmall.Appearance.Image as Bitmap;
					oldSmallBitmap?.Dispose();
					var oldLargeBitmap = buttonTool.SharedProps.AppearancesLarge.Appearance.Image as Bitmap;
					oldLargeBitmap?.Dispose();

					if (icon != null)
					{
						// Create new bitmaps from icon
						buttonTool.SharedProps.AppearancesSmall.Appearance.Image = IconUtil.IconToBitmap(icon, 16, 16);
						buttonTool.SharedProps.AppearancesLarge.Appearance.Image = IconUtil.IconToBitmap(icon, 32, 32);
					}
					else
					{
						// Reset image properties as they should be null when no icon is specified
						buttonTool.SharedProps.AppearancesSmall.Appearance.Image = null;
						buttonTool.SharedProps.AppearancesLarge.Appearance.Image = null;
					}

					if (commandBarAction != null)
					{
						// Ensure correct displaying for buttons with and without icons
						if (icon != null)
						{
							if (commandBarAction.MenuDisplayStyle != StateButtonMenuDisplayStyle.DisplayToolImage)
							{
								commandBarAction.MenuDisplayStyle = Action.Style == ActionStyle.DropDownButton ? StateButtonMenuDisplayStyle.DisplayCheckmark : StateButtonMenuDisplayStyle.DisplayToolImage;
							}

							if (commandBarAction.ToolbarDisplayStyle != StateButtonToolbarDisplayStyle.Button)
							{
								commandBarAction.ToolbarDisplayStyle = StateButtonToolbarDisplayStyle.Button;
							}
						}
						else
						{
							if (commandBarAction.MenuDisplayStyle != StateButtonMenuDisplayStyle.DisplayToolImage)
							{
								commandBarAction.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayToolImage;
							}

							if (commandBarAction.ToolbarDisplayStyle != StateButtonToolbarDisplayStyle.Glyph)
							{
								commandBarAction.ToolbarDisplayStyle = StateButtonToolbarDisplayStyle.Glyph;
							}
						}
					}
				}

				if (updateEnabled)
				{
					if (buttonTool.SharedProps.Enabled != Action.Enabled)
					{
						buttonTool.SharedProps.Enabled = Action.Enabled;
					}
				}

				if (updateVisible)
				{
					// Visibility comes from the functionality filter, not from Action.Available.
					if (buttonTool.SharedProps.Visible != _functionalityFilter.IsActionAvailable(Action))
					{
						buttonTool.SharedProps.Visible = _functionalityFilter.IsActionAvailable(Action);
					}
				}

				if (updateChecked)
				{
					// See TA-491; make sure action has same 'Checked' property as button (see VideoDemo plug-in for example of action update)
					if (commandBarAction != null && Action.Checked != commandBarAction.Checked)
					{
						if (commandBarAction.Checked != Action.Checked)
						{
							// Get current shared command bar item enabled state.
							var enabled = commandBarAction.SharedProps.Enabled;

							// Force execution by ensuring command bar item is enabled.
							commandBarAction.SharedProps.Enabled = true;

							// Set command bar item checked state (this will trigger associated button click event).
							commandBarAction.Checked = Action.Checked;

							// Restore command bar item shared enabled state.
							commandBarAction.SharedProps.Enabled = enabled;
						}
					}
					else if (Action.Checked)
					{
						// Force execution for actions that define 'Checked' property as 'true', but aren't associated with any command bar items.
						Execute();
					}
				}

				if (updateShortcut)
				{
					var primaryShortcut = _actionService.GetPrimaryShortcut(Action.Id);

					// Only the primary shortcut is shown. Keys.None clears any shortcut left from
					// before.
					if (primaryShortcut != Keys.None)
					{
						// Convert keys to shortcut
						var shortcut = Garletor.Desktop.Platform.Implementation.CommandBars.AbstractCommandBarAction.ConvertKeysToShortcut(primaryShortcut);

						if (buttonTool.SharedProps.Shortcut != shortcut)
						{
							// Update shortcut key
							buttonTool.SharedProps.Shortcut = shortcut;
						}
					}
					else if (buttonTool.SharedProps.Shortcut != Shortcut.None)
					{
						// Reset shortcut key
						buttonTool.SharedProps.Shortcut = Shortcut.None;
					}
				}
			}
		}

		private void UpdateInstanceProperties(ButtonTool buttonTool, ActionProperties properties)
		{
			if (buttonTool != null)
			{
				bool updateText = (properties & ActionProperties.Text) != 0;
				bool updateShowText = (properties & ActionProperties.ShowText) != 0;
				bool updateShowIcon = (properties & ActionProperties.Icon) != 0;
				bool updateSize = (properties & ActionProperties.Size) != 0;
				bool updateForeColor = (properties & ActionProperties.FontColor) != 0;
				bool updateBackColor = (properties & ActionProperties.BackgroundColor) != 0;
				bool updateBold = (properties & ActionProperties.Bold) != 0;

				if (updateText)
				{
					buttonTool.InstanceProps.Caption = Text;
				}

				if (updateForeColor)
				{
					buttonTool.InstanceProps.AppearancesSmall.Appearance.ForeColor = Action.FontColor;
					buttonTool.InstanceProps.AppearancesSmall.HotTrackAppearance.ForeColor = Action.FontColor;
					// Color.Empty resets the appearance to its default rather than storing an
					// empty colour.
					if (Action.FontColor == Color.Empty)
					{
						buttonTool.InstanceProps.AppearancesSmall.Appearance.ResetForeColor();
						buttonTool.InstanceProps.AppearancesSmall.HotTrackAppearance.ResetForeColor();
					}
				}

				if (updateBackColor)
				{
					buttonTool.InstanceProps.AppearancesSmall.Appearance.BackColor = Action.BackgroundColor;
					if (Action.BackgroundColor == Color.Empty)
					{
						buttonTool.InstanceProps.AppearancesSmall.Appearance.ResetBackColor();
					}
				}

				bool updateHoverBackColor = (properties & ActionProperties.HoverBackgroundColor) != 0;
				if (updateHoverBackColor)
				{
					// Parent is used here without a null check. Create only builds the tool when
					// Parent is non-null.
					IgUtil.SetHoverBackgroundColor(buttonTool, Action.HoverBackgroundColor, Parent.Id);
				}
				
				if (updateBold)
				{
					buttonTool.InstanceProps.AppearancesSmall.Appearance.FontData.Bold =
						(Action.Bold ? Infragistics.Win.DefaultableBoolean.True : Infragistics.Win.DefaultableBoolean.False);
				}

				if (updateShowText || updateShowIcon)
				{
					// Depending on whether action shows icon or text, determine appropriate value for tool display style
					var icon = ShowIcon ? Action.Icon : null;
					var displayStyle = ToolDisplayStyle.Default;

					if (buttonTool.OwnerIsToolbar)
					{
						// On toolbars an action that hides text but has no icon still shows its
						// text, so the button never ends up empty. In menus text is always shown.
						displayStyle = ShowText ? (icon != null ? ToolDisplayStyle.ImageAndText : ToolDisplayStyle.TextOnlyAlways) : (icon != null ? ToolDisplayStyle.ImageOnlyOnToolbars : ToolDisplayStyle.TextOnlyAlways);
					}
					else
					{
						displayStyle = icon != null ? ToolDisplayStyle.ImageAndText : ToolDisplayStyle.TextOnlyAlways;
					}

					// The style is compared with the resolved value and written only when it
					// differs.
					if (buttonTool.DisplayStyleResolved != displayStyle)
					{
						buttonTool.InstanceProps.DisplayStyle = displayStyle;
					}
				}

				if (updateSize)
				{
					// Size applies only to ribbon placement.
					buttonTool.InstanceProps.PreferredSizeOnRibbon = (RibbonToolSize)Action.Size;
				}
			}
		}

		#endregion


		#region Private properties

		private StateButtonTool StateButtonTool
		{
			get { return _lazyButtonTool as StateButtonTool; }
		}

		#endregion


		#region Private members

		private ActionProperties _propertiesToUpdate;
		private bool _isUpdatingActionChecked;
		private bool _isMasterCommandBarAction;
		private readonly IUserSettingsService _userSettingsService;
		private readonly IStudioWindow _studioWindow;
		private readonly IActionService _actionService;
		private readonly IFunctionalityFilter _functionalityFilter;

		#endregion
	}
}
