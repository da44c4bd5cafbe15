/*
 * Shows a termbase UI control inside a WPF grid. Adapters are first unwrapped to their inner
 * control, Windows Forms controls go into a reused interop host, and WPF elements are added
 * directly.
 */
#region Using Directives
using System;
using System.Windows.Controls;
using Garletor.Desktop.Platform;
using Garletor.TranslationResourcesApi.TB.ApiAdapters.Internal;
using WinForms = System.Windows.Forms;
using WinFormsIntegration = System.Windows.Forms.Integration;
#endregion

namespace Garletor.TranslationStudio.Editor.Terminology.TermbaseViewer.View
{
	public sealed partial class TermbaseContentHost : UserControl, IDisposable
	{
		#region Fields (Private)
		private WinFormsIntegration.WindowsFormsHost _windowsFormsHost;
		#endregion

		#region Constructors (Public)
		public TermbaseContentHost()
		{
			InitializeComponent();
		}
		#endregion

		#region Methods (Public)
		public void SetContent(IInternalUIControl internalUIControl)
		{
			if (RootGrid.Children.Count > 0)
			{
				// Clearing first leaves at most one child, and detaches the reused host before it
				// is added again.
				RootGrid.Children.Clear();
			}

			var content = internalUIControl as object;
			var adapter = internalUIControl as InternalUIControlAdapter;
			if (adapter != null)
			{
				// An adapter is replaced by the control it wraps, so the type tests below look at
				// that control.
				content = adapter.Control;
			}

			var winFormsControl = content as WinForms.Control;
			if (winFormsControl != null)
			{
				// One host is kept and reused, and setting Child swaps out any earlier Forms
				// control.
				if (_windowsFormsHost == null)
				{
					_windowsFormsHost = new WinFormsIntegration.WindowsFormsHost();
				}
				_windowsFormsHost.Child = winFormsControl;
				RootGrid.Children.Add(_windowsFormsHost);
				return;
			}

			var wpfControl = content as System.Windows.UIElement;
			if (wpfControl != null)
			{
				RootGrid.Children.Add(wpfControl);
			}
		}

		public void Dispose()
		{
			_windowsFormsHost?.Dispose();
			_windowsFormsHost = null;
		}
		#endregion
	}
}
