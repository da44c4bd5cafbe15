using System;
using Garletor.Desktop.Platform.Interfaces;

namespace Garletor.Desktop.Platform.Implementation
{
	/// <summary>
	/// Wrapper around the static DateTime.Now property to make it mockable in test code
	/// </summary>
	public class DateTimeNowWrapper : IDateTimeNowWrapper
	{
		/// <summary>
		/// Local time, read afresh on every access.
		/// </summary>
		public DateTime Now => DateTime.Now;
	}
}
