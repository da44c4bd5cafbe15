using System;
using System.Globalization;

namespace Garletor.MultiTerm.Desktop.Platform
{
	/// <summary>
	/// Provides access to new user interface language <see cref="CultureInfo"/>.
	/// </summary>
	public class UserInterfaceLanguageChangedEventArgs : EventArgs
	{
		#region Public Interface
		/// <summary>
		/// The new user interface language <see cref="CultureInfo"/>.
		/// </summary>
		public CultureInfo NewUserInterfaceLanguage
		{
			// Null unless the raiser sets it, so handlers should not assume a culture is present.
			get; set;
		}
	
		#endregion
	}
}
