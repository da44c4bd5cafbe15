using System;

namespace Garletor.Desktop.Common
{
	/// <summary>
	/// Summary description for IStatusMessenger.
	/// </summary>
	public interface IStatusMessenger
	{
		/// <summary>
		/// Sets status text with a temporary flag and a duration; ResetMessage takes the same flag.
		/// </summary>
		void SetMessage( string message, bool isTemporary, TimeSpan timeSpan );
		void ResetMessage( bool isTemporary );
    
	}
}
