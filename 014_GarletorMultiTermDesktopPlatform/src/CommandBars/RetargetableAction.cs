using System;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
	/// <summary>
	/// An action (copy, paste, find, ...) whose work is done by a handler: the handler of whatever has
	/// the focus, else the default handler. The action is enabled while one of them is enabled, and runs
	/// that one.
	/// </summary>
	public class RetargetableAction : AbstractAction, IRetargetableAction
	{
		private IRetargetableActionHandler _handler;
		private IRetargetableActionHandler _defaultHandler;
		private bool _visibleWithoutHandler = true;

		/// <summary>
		/// The handler of the control that has the focus; null when none handles the action.
		/// </summary>
		public IRetargetableActionHandler Handler
		{
			get { return _handler; }
			set { SwapHandler(ref _handler, value); }
		}

		/// <summary>
		/// The handler asked when the focused one is missing or disabled.
		/// </summary>
		public IRetargetableActionHandler DefaultHandler
		{
			get { return _defaultHandler; }
			set { SwapHandler(ref _defaultHandler, value); }
		}

		/// <summary>
		/// False hides the action while it has no handler.
		/// </summary>
		public bool VisibleWithoutHandler
		{
			get { return _visibleWithoutHandler; }
			set
			{
				_visibleWithoutHandler = value;
				UpdateAction();
			}
		}

		/// <summary>
		/// The handler that executes the action: the focused handler if it is enabled, else the default
		/// handler if it is enabled; null when neither is.
		/// </summary>
		protected IRetargetableActionHandler EnabledHandler
		{
			get
			{
				if (_handler != null && _handler.Enabled)
				{
					return _handler;
				}

				if (_defaultHandler != null && _defaultHandler.Enabled)
				{
					return _defaultHandler;
				}

				return null;
			}
		}

		public override void Execute()
		{
			var handler = EnabledHandler;
			if (handler != null)
			{
				handler.Execute();
			}
		}

		protected override void OnInit(IStudioWindow window)
		{
			base.OnInit(window);
			UpdateAction();
		}

		/// <summary>
		/// Brings Enabled and Available in line with the handlers.
		/// </summary>
		protected virtual void UpdateAction()
		{
			Enabled = EnabledHandler != null;
			Available = _handler != null || _defaultHandler != null || _visibleWithoutHandler;
		}

		private void SwapHandler(ref IRetargetableActionHandler field, IRetargetableActionHandler value)
		{
			if (field != null)
			{
				field.EnabledChanged -= Handler_EnabledChanged;
			}

			field = value;
			if (field != null)
			{
				field.EnabledChanged += Handler_EnabledChanged;
			}

			UpdateAction();
		}

		private void Handler_EnabledChanged(object sender, EventArgs e)
		{
			UpdateAction();
		}
	}
}
