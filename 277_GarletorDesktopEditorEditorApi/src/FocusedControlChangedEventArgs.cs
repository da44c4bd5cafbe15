/*
 * Pairs a framework edit control with whether it gained or lost focus.
 */
using System;
namespace Garletor.DesktopEditor.EditorApi
{
	public class FocusedControlChangedEventArgs : EventArgs
	{
		public enum FocusChangeType
		{
			GotFocus,
			LostFocus
		}
		public FocusChangeType ChangeType { get; set; }
		public IFrameworkEditControl Control { get; set; }
	}
}
