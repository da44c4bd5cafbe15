/*
 * An action item that can open and close a popup. It declares an IActionWithPopup Action, which
 * hides the IAction one inherited from ICommandBarAction.
 */
using System;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
	public interface ICommandBarActionWithPopup : ICommandBarAction, ICommandBarItem, IRibbonCustomizationItem
	{
		event EventHandler ShowingPopup;

		event EventHandler PopupClosed;

		IActionWithPopup Action { get; }

		void ShowPopup();

		void ClosePopup();
	}
}
