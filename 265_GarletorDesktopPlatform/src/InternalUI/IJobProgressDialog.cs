/*
 * WinForms dialog bound to a settable IJob, exposing a Load event.
 */
using System;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.InternalUI
{
	public interface IJobProgressDialog : IWinFormsDialog
	{
		IJob Job { get; set; }

		event EventHandler Load;
	}
}
