using System;

namespace Garletor.TranslationStudio.AlignmentEditor.GoTo
{
	/// <summary>
	/// Type of connections support by <see cref="AlignmentNavigator"/>
	/// </summary>
	public enum AlignmentConnection
	{
		/// <summary>
		/// Accept any connection.
		/// </summary>
		Any = 0,

		/// <summary>
		/// Only disconnected segment connections.
		/// </summary>
		Disconnected = 1,

		/// <summary>
		/// Only segment connections with one correspondence.
		/// </summary>
		Single = 2,

		/// <summary>
		/// Only segment connections with multiple correspondences.
		/// </summary>
		Multiple = 3
	}
}
