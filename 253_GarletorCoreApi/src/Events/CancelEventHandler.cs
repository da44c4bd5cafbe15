using System.ComponentModel;

namespace Garletor.Core.Api.Events
{
	/// <summary>
	/// The <see cref="CancelEventHandler{TCancelEventArgs}"/> is used when there is a desire to
	/// cancel the current operation.
	/// </summary>
	/// <typeparam name="TCancelEventArgs">The event args that must be a valid <see cref="CancelEventArgs"/> sub-type.</typeparam>
	/// <param name="sender">The sender owning the delegate, <see cref="object"/>.</param>
	/// <param name="e">The <see cref="CancelEventArgs"/> types that contains event information.</param>
	public delegate void CancelEventHandler<TCancelEventArgs>(object sender, TCancelEventArgs e) where TCancelEventArgs : CancelEventArgs;
}
