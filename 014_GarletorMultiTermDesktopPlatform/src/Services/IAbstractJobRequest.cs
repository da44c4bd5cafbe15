using System.Drawing;

namespace Garletor.MultiTerm.Desktop.Platform.Services
{
	/// <summary>
	/// Common options of single and compound job requests.
	/// </summary>
	public interface IAbstractJobRequest
	{
		string Name { get; }
		Icon Icon { get; }
		bool ReportsProgress { get; }
		bool IsBackground { get; }
	}
}
