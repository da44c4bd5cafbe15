using System.Collections;

namespace Garletor.Desktop.Platform.CommandBars
{
	/// <summary>
	/// Provides a command bar collection object that references the underlying collection
	/// in the host environment.
	/// </summary>
	public interface INativeCommandBarItemCollection : IList
	{
		/// <summary>
		/// Gets the native command bar.
		/// </summary>
		object NativeCommandBar { get; }
	}
}
