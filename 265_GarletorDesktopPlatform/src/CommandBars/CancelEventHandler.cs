using System.ComponentModel;

namespace Garletor.Desktop.Platform.CommandBars
{
	/// <summary>
	/// Handler for a cancelable command bar event; the handler cancels by setting Cancel on the arguments.
	/// </summary>
	public delegate void CancelEventHandler<in T>(object sender, T e) where T : CancelEventArgs;
}
