/*
 * Base WPF window behind IWindow that sets an owner before showing, so the window sits over the
 * active WinForms form or WPF window. Disposal tears down a disposable DataContext.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.Helpers;
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI.Extensions;

namespace Garletor.Platform.UI.Dialogs
{
	[ExcludeFromCodeCoverage]
	public abstract class DisplayWindow : Window, IWindow
	{
		protected readonly ILoggerFactory _loggerFactory;
		private readonly ILogger<DisplayWindow> _log;

		protected DisplayWindow(ILoggerFactory loggerFactory)
		{
			_loggerFactory = loggerFactory;
			_log = loggerFactory.CreateLogger<DisplayWindow>();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Disposes the DataContext only when it implements IDisposable, then detaches it whatever
		/// its type.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (DataContext is IDisposable disposableContext)
			{
				disposableContext.Dispose();
			}

			DataContext = null;
		}

		void IWindow.Show()
		{
			SetOwner();
			Show();
		}

		bool? IWindow.ShowDialog()
		{
			return Dispatcher.InvokeOrExecute(() =>
			{
				SetOwner();
				return ShowDialog();
			});
		}

		/// <summary>
		/// Prefers the active WinForms form, assigned as native owner through its handle. If
		/// reading the handle throws, the error is logged and the window shows without an owner.
		/// </summary>
		private void SetOwner()
		{
			var activeWindow = Form.ActiveForm;
			if (activeWindow != null)
			{
				var windowInteropHelper = new WindowInteropHelper(this);
				try
				{
					windowInteropHelper.Owner = activeWindow.Handle;
				}
				catch (Exception e)
				{
					_log.LogError(e, "Failed to get form handle.");
				}
			}
			else
			{
				Owner = WpfApplicationHelper.GetActiveWindow();
			}
		}
	}
}
