using System;
using System.Windows;
using Garletor.Desktop.Platform.Helpers;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Themes;
using Garletor.Platform.Interfaces.UI;
using WinForms = System.Windows.Forms;

namespace Garletor.Platform.UI.Dialogs
{
	/// <summary>
	/// A <see cref="WinForms.Form"/> base class that implements <see cref="IWindow"/>.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	public class DisplayForm : WinForms.Form, IWindow
	{
		/// <summary>
		/// Publishing after base.OnShown lets theme subscribers act on a form whose handle and
		/// controls already exist. A missing aggregator just skips theming.
		/// </summary>
		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);

			var eventAggregator = StudioPluginManager.Resolve<IEventAggregator>();
			eventAggregator?.Publish(new WinFormControlThemeEvent(this));
		}

		#region IDisplayWindow Members
		
		/// <summary>
		/// Gets the dialog result indicating success (<c>true</c>) or fail (<c>false</c>).
		/// </summary>
		bool? IWindow.ShowDialog()
		{
			// Get the active window
			var owner = GetOwner();
			// Parents the modal form to the active window when one can be found so it stays above
			// it; otherwise it is shown unowned.
			var result = owner != null ? ShowDialog(owner) : ShowDialog();

			// Every result other than OK, including Cancel and closing the window, maps to false,
			// never to null.
			return result == WinForms.DialogResult.OK;
		}

		/// <summary>
		/// Displays the window.
		/// </summary>
		void IWindow.Show()
		{
			var owner = GetOwner();
			if (owner != null)
			{
				Show(owner);
			}
			else
			{
				Show();
			}
		}

		/// <summary>
		/// Prefers an active WinForms form and falls back to the active WPF window; null when
		/// neither exists.
		/// </summary>
		private WinForms.IWin32Window GetOwner()
		{
			// Get the active window
			var owner = WinForms.Form.ActiveForm as WinForms.IWin32Window;
			if (owner == null)
			{
				var dialogOwner = WpfApplicationHelper.GetActiveWindow();
				owner = dialogOwner != null ? new Win32Window(dialogOwner) : null;
			}

			return owner;
		}

		#endregion

		/// <summary>
		/// Adapts a WPF window to IWin32Window so WinForms can use it as an owner. Only Handle is
		/// used; no WPF window is created.
		/// </summary>
		private class Win32Window : WinForms.IWin32Window
		{
			public IntPtr Handle { get; private set; }

			public Win32Window(Window wpfWindow)
			{
				// The handle is captured once; it is zero if the WPF window has no handle yet.
				Handle = new System.Windows.Interop.WindowInteropHelper(wpfWindow).Handle;
			}
		}
	}
}
