using System;
using System.Collections.Generic;
using System.Drawing;
using Infragistics.Win.UltraWinToolbars;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Implementation.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Platform.UI
{
    /// <summary>
    /// A menu entry backed by an action. Text, Icon and Enabled can be overridden locally, and
    /// unset overrides fall back to the action.
    /// </summary>
    internal class IgCommandBarActionMenu : IgAbstractCommandBarActionMenu, ICommandBarActionMenu
	{
		#region Private members

		private readonly IAction _action;
		private readonly IActionService _actionService;
		private bool _overrideEnabled;
		private bool _overrideEnabledValue;
		private string _overrideText;
		private Icon _overrideIcon;

		#endregion


		#region Constructor

		public IgCommandBarActionMenu(IStudioWindow window, string id, IAction action, IEnumerable<IAction> subActions, IActionService actionService, ICommandBars commandBars)
			: base(window, id, subActions, actionService, commandBars)
		{
			_action = action;
			_actionService = actionService;

			// This subscription is not removed in this class, so the action keeps this menu alive.
			_action.PropertyChanged += ActionPropertyChanged;
		}

		#endregion


		#region Overriden Properties

		/// <summary>
		/// Gets or sets a value indicating whether the command bar action is enabled.
		/// </summary>
		/// <remarks>
		/// This property overrides the <see cref="IAction.Enabled"/> property defined by the action.
		/// </remarks>
		/// <value><c>true</c> if the command bar action is enabled; otherwise, <c>false</c>.</value>
		public override bool Enabled
		{
			get { return _overrideEnabled ? _overrideEnabledValue : Action.Enabled; }
			set
			{
				// Once Enabled has been set, the action's Enabled value is ignored from then on.
				// Nothing here clears the override.
				_overrideEnabled = true;
				_overrideEnabledValue = value;

				Update(ActionProperties.Enabled);
			}
		}

		/// <summary>
		/// Gets a value indicating whether the command bar action is available.
		/// </summary>
		/// <remarks>
		/// This property maps to the <see cref="IAction.Available"/> property defined by the action.
		/// </remarks>
		/// <value><c>true</c> if the command bar action is available; otherwise, <c>false</c>.</value>
		public override bool Visible
		{
			get { return Action.Available; }
			// Visibility always follows Action.Available and cannot be set.
			set { throw new InvalidOperationException(); }
		}

		/// <summary>
		/// Gets or sets the text of the command bar action.
		/// </summary>
		/// <remarks>
		/// This property overrides the <see cref="IAction.Text"/> property defined by the action.
		/// </remarks>
		/// <value>The text of the command bar action.</value>
		public override string Text
		{
			// A null or empty override falls back to the action text, so an empty caption cannot
			// be set.
			get { return string.IsNullOrEmpty(_overrideText) ? Action.Text : _overrideText; }
			set
			{
				_overrideText = value;

				// The override raises ShowText, not Text.
				Update(ActionProperties.ShowText);
			}
		}

		/// <summary>
		/// Gets or sets the icon displayed by the command bar action.
		/// </summary>
		/// <remarks>
		/// This property overrides the <see cref="IAction.Icon"/> property defined by the action.
		/// </remarks>
		/// <value>The <see cref="Icon"/> displayed by the command bar action.</value>
		public override Icon Icon
		{
			get { return _overrideIcon == null ? Action.Icon : _overrideIcon; }
			set
			{
				_overrideIcon = value;

				Update(ActionProperties.Icon);
			}
		}

		public override bool UseLargeSubMenus { get; set; }

		#endregion


		#region Public Methods

		public override IAction Action
		{
			get { return _action; }
		}

		public override void Execute()
		{
			try
			{
				// Execute action
				_actionService.ExecuteAction(Action, ActionOrigin.Menu, false);
			}
			finally
			{
				OnExecuted();
			}
		}

		#endregion


		#region Private members

		private void ActionPropertyChanged(object sender, ActionPropertyChangedEventArgs e)
		{
			Update(e.Properties);
		}

		#endregion

	    Nullable<CustomizationType> IRibbonCustomizationItem.CustomizationType
	    {
	        get { return CustomizationType;}
	        set { CustomizationType = value; }
	    }

	    Nullable<bool> IRibbonCustomizationItem.IsCustomItem
	    {
	        get { return IsCustomItem; }
	        set { IsCustomItem = value; }
	    }
    }
}
