using System;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Platform.InternalUI
{
	/// <summary>
	/// Lets the user switch view parts with the given next and previous keys.
	/// </summary>
	public interface ISelectViewPartDialog : IDisposable
	{
		IViewPartReference SelectedViewPart { get; set; }
		Keys NextKeys { get; set; }
		Keys PreviousKeys { get; set; }
		string Title { get; set; }

		DialogResult ShowDialog();
	}
}
