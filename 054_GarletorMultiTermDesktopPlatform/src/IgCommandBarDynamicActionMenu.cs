/*
 * Drives a menu button that stands for one "current" action from its list. The current action
 * starts as the first action. It follows whichever action executes, while AllowCurrentActionChange
 * is true, and UpdateEnabled moves it to an enabled action. The menu's Enabled mirrors the current
 * action. Text and Icon come from the current action, unless the current action is fixed and an
 * override is set. Action property changes are applied at once, or OR-ed into _propertiesToUpdate
 * while command bar updates are suspended.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Infragistics.Win.UltraWinToolbars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
	internal class IgCommandBarDynamicActionMenu : IgAbstractCommandBarActionMenu, ICommandBarDynamicActionMenu
	{
		/// <summary>
		/// This is only an upper bound. The Visible getter also requires at least one visible item
		/// that is not a separator.
		/// </summary>
		private bool _visible = true;
		
		private bool _enabled = true;	
		private bool _checked = true;
		private bool _allowToggle = true;
		private bool _allowCurrentActionChange = true;
		
		private ICommandBarAction _currentCommandBarAction;
		private Garletor.MultiTerm.Desktop.Platform.CommandBars.CommandBarActionCollection _lazyCommandBarActionCollection;
		private string _overrideText;
		private Icon _overrideIcon;
		private ActionStyle _style;


		public IgCommandBarDynamicActionMenu(IStudioWindow window, string id, IEnumerable<IAction> actions)
			: base(window, id, actions)
		{
			// CurrentAction is null when no actions are given. UpdateEnabled then moves it off a
			// disabled first action if an enabled one exists.
			CurrentAction = _commandBarActions.FirstOrDefault();
			UpdateEnabled();
		}

        public override void Create(INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
		{
			base.Create(nativeCommandBarItemCollection, index);
			// The segmented arrow is used only for ImageAndText, so Style must be set before
			// Create.
			if (_menu != null && Style == ActionStyle.ImageAndText)
			{
				_menu.DropDownArrowStyle = DropDownArrowStyle.SegmentedStateButton;
			}
		}

		/// <summary>
		/// Subscribing lets an executed entry become the current action and lets its property
		/// changes refresh the button.
		/// </summary>
		protected override void OnItemAdded(ICommandBarItem item, int index)
		{
			base.OnItemAdded(item, index);

			ICommandBarAction commandBarAction = item as ICommandBarAction;
			if (commandBarAction != null)
			{
				commandBarAction.Executed += OnActionExecuted;
				commandBarAction.Action.PropertyChanged += OnActionPropertyChanged;
			}
		}

		protected override void OnItemRemoved(ICommandBarItem item, int index)
		{
			base.OnItemRemoved(item, index);

			ICommandBarAction commandBarAction = item as ICommandBarAction;
			// This matters only when the removed item was the current action. The first remaining
			// action replaces it, and then enabled state is re-evaluated.
			if (commandBarAction != null && ReferenceEquals(_currentCommandBarAction, commandBarAction))
			{
                if (_commandBarActions.Count == 0)
                {
                    // No action is left to show, so the button is not updated.
                    _currentCommandBarAction = null;
                    return;
                }
                CurrentAction = _commandBarActions[0];
                UpdateEnabled();
			}
		}

		public event System.EventHandler CurrentActionChanged;

		/// <summary>
		/// The setter refreshes all properties and raises CurrentActionChanged even when the same
		/// action is assigned again.
		/// </summary>
		public ICommandBarAction CurrentAction
		{
			get { return _currentCommandBarAction; }
			set
			{
				_currentCommandBarAction = value;
				Update(ActionProperties.All);
				OnCurrentActionChanged();
			}
		}

		protected virtual void OnCurrentActionChanged()
		{
			if (CurrentActionChanged != null)
			{
				CurrentActionChanged(this, System.EventArgs.Empty);
			}
		}

		public Garletor.MultiTerm.Desktop.Platform.CommandBars.CommandBarActionCollection Actions
		{
			get
			{
				if (_lazyCommandBarActionCollection == null)
				{
					// Created on first use as a wrapper around the same _commandBarActions list.
					_lazyCommandBarActionCollection = new Garletor.MultiTerm.Desktop.Platform.CommandBars.CommandBarActionCollection(_commandBarActions);
				}
				return _lazyCommandBarActionCollection;
			}
		}

		public bool AllowCurrentActionChange
		{
			get { return _allowCurrentActionChange; }
			set { _allowCurrentActionChange = value; }
		}

		public ActionStyle Style
		{
			get { return _style; }
			set { _style = value; }
		}

		public bool Checked
		{
			get { return _menu.Checked; }
			set
			{
				_checked = value;
                if (_menu != null)
                {
                    _menu.Checked = _checked;
                    // Assigning Checked after Create also resets AllowToggle to true.
                    _allowToggle = true;
                }
			}
		}

		public bool AllowToggle
		{
			get { return _allowToggle; }
			set { _allowToggle = value; }
		}

		public override bool Enabled
		{
			get { return _enabled; }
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
			get
			{
				if (!_visible)
				{
					return false;
				}

				var actualItems = GetActualItems();
				// For example, items [separator, hidden action] give false even when _visible is
				// true.
				return actualItems.Any(item => item.Visible && !AbstractCommandBar.IsCommandBarSeparator(item));
			}
			set { _visible = value; }
		}

		public override string Text
		{
			get { return GetActionText(); }
			set
			{
				_overrideText = value;
				Update(ActionProperties.Text);
			}
		}

		public override Icon Icon
		{
			get { return GetActionIcon(); }
			set
			{
				_overrideIcon = value;
				Update(ActionProperties.Icon);
			}
		}

		public override IAction Action
		{
			get { return CurrentAction.Action; }
		}

        /// <summary>
        /// Also marks the parent, so the containing bar refreshes too.
        /// </summary>
        public override void MarkUpdateRequired()
		{
			base.MarkUpdateRequired();
			if (Parent != null)
			{
				Parent.MarkUpdateRequired();
			}
		}

		private void OnActionExecuted(object sender, System.EventArgs e)
		{
			if (!AllowCurrentActionChange)
			{
				return;
			}

			ICommandBarAction commandBarAction = (ICommandBarAction)sender;
			CurrentAction = commandBarAction;
		}

		/// <summary>
		/// Enabled changes are re-evaluated at once. Other properties wait while updates are
		/// suspended, accumulating as flags.
		/// </summary>
		private void OnActionPropertyChanged(object sender, ActionPropertyChangedEventArgs e)
		{
			if (e.ContainsProperty(ActionProperties.Enabled))
			{
				UpdateEnabled();
			}

			if (Window.CommandBars.UpdatesSuspended)
			{
				_propertiesToUpdate |= e.Properties;
			}
			else
			{
				Update(e.Properties);
			}
		}

		public override void Execute()
		{
			// Runs the current action's underlying action, passing AllowToggle through.
			Window.ActionService.ExecuteAction(CurrentAction.Action, ActionOrigin.CommandBar, AllowToggle);
		}

		/// <summary>
		/// The override text is used only when the current action is fixed and the override is
		/// non-empty. For example, with AllowCurrentActionChange false and "Paste" set, the result
		/// is "Paste".
		/// </summary>
		private string GetActionText()
		{
			if (AllowCurrentActionChange || string.IsNullOrEmpty(_overrideText))
			{
				return CurrentAction.Action.Text;
			}
			return _overrideText;
		}

		private Icon GetActionIcon()
		{
			if (AllowCurrentActionChange || _overrideIcon == null)
			{
				return CurrentAction.Action.Icon;
			}
			return _overrideIcon;
		}

		/// <summary>
		/// Example: with actions [A disabled, B enabled] and A current, B becomes current and
		/// Enabled becomes true. If none is enabled, the first action becomes current and Enabled
		/// becomes false. When the current action is fixed, it is kept and only Enabled is
		/// mirrored.
		/// </summary>
		private void UpdateEnabled()
		{
			if (AllowCurrentActionChange && CurrentAction != null)
			{
				if (!CurrentAction.Enabled)
				{
					foreach (ICommandBarAction cba in _commandBarActions)
					{
						if (cba.Enabled)
						{
							CurrentAction = cba;
							break;
						}
					}
				}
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

		CustomizationType? IRibbonCustomizationItem.CustomizationType
		{
			get { return base.CustomizationType; }
			set { base.CustomizationType = value; }
		}

		bool? IRibbonCustomizationItem.IsCustomItem
		{
			get { return base.IsCustomItem; }
			set { base.IsCustomItem = value; }
		}
	}
}
