using System;

namespace Garletor.Desktop.Platform.CommandBars
{
	/// <summary>
	/// Retargetable action handlers can be configured by the current control.
	/// For example, if there's an action which is common to more than one win  , 
	/// such as Cut, the action can be retargetted to the active window so it can 
	/// look at the state of selection etc and decide whether it should be enabled.
	/// 
	/// The Execute will then be invoked on the control rather than directly on the action.
	/// 
	/// To avoid Actions not having to implement null checks, the Execute method should accept
	/// a null event and should not throw any exceptions - ignore it in the case where the
	/// user might have pressed a shortcut but the active control is not valid for the action.
	/// </summary>
	public interface IRetargetableActionHandler
	{
		/// <summary>
		/// Invoked whenever the user activates the action. The
		/// action control will refer to the action itself.
		/// </summary>
        void Execute();

		/// <summary>
		/// Raised when the value of the Enabled property changes
		/// </summary>
		event EventHandler EnabledChanged;

		/// <summary>
		/// The host reads this whenever EnabledChanged is raised, so raise the event on every
		/// change or the action stays in its old state.
		/// </summary>
		bool Enabled { get; }
	}
}
