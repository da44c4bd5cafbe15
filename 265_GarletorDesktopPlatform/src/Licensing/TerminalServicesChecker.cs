using System.Windows.Forms;
using Garletor.Platform.Interfaces.Licensing;

namespace Garletor.Desktop.Platform.Licensing
{
	/// <summary>
	/// Whether the application runs in a remote desktop (terminal services) session.
	/// </summary>
	internal class TerminalServicesChecker : ITerminalServicesChecker
	{
		public bool IsTerminalServicesEnabled()
		{
			return SystemInformation.TerminalServerSession;
		}
	}
}
