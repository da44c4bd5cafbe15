/*
 * Backs a custom title bar: four commands open the help page and minimize, toggle maximize or
 * close the Window passed as the command parameter.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;

namespace Garletor.Common.Licensing.NetworkLicenseServer.Mvvm
{
	public class TitleBarViewModel : ViewModelBase
	{
		private const string HelpUrl = "https://docs.example/NetworkLicenseManager2022";

		private bool _isMaximixed;

		public TitleBarViewModel()
		{
			HelpButtonCommand = new Command(ExecuteGoToHelp);
			MinimizeCommand = new Command(Minimize);
			MaximizeCommand = new Command(Maximize);
			CloseCommand = new Command(Close);
		}

		public ICommand HelpButtonCommand { get; }

		public ICommand MinimizeCommand { get; }

		public ICommand MaximizeCommand { get; }

		public ICommand CloseCommand { get; }

		private void ExecuteGoToHelp(object args)
		{
			// UseShellExecute has the operating system open the URL with its default handler
			// instead of starting it as an executable.
			Process.Start(new ProcessStartInfo(HelpUrl) { UseShellExecute = true });
		}

		private void Minimize(object args)
		{
			(args as Window).WindowState = WindowState.Minimized;
		}

		/// <summary>
		/// The flag flips before it is checked. On the first call false becomes true and the window
		/// is set to Normal; the second call sets Maximized. The flag tracks only this command's
		/// calls, not the window's actual state.
		/// </summary>
		private void Maximize(object args)
		{
			var window = (args as Window);
			_isMaximixed = !_isMaximixed;
			if (_isMaximixed)
			{
				window.WindowState = WindowState.Normal;
			}
			else
			{
				window.WindowState = WindowState.Maximized;
			}
		}

		private void Close(object args)
		{
			(args as Window).Close();
		}
	}
}
