/*
 * Hands a program name or a web address to the operating system shell, which picks the handler for
 * it; file paths are passed to Util.OpenFile instead.
 */
using System.Diagnostics;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.Implementation
{
	/// <summary>
	/// IProcessStarter through the shell.
	/// </summary>
	internal class ProcessStarter : IProcessStarter
	{
		public void Start(string fileName)
		{
			Process.Start(new ProcessStartInfo(fileName) { UseShellExecute = true });
		}

		public void OpenFile(string filePath)
		{
			Util.OpenFile(filePath, string.Empty);
		}

		public void StartBrowser(string url)
		{
			Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
		}
	}
}
