/*
 * Supplies the current time through a property, so callers depend on an interface rather than
 * DateTime.Now.
 */
using System;

namespace Garletor.Desktop.Platform.Interfaces
{
	public interface IDateTimeNowWrapper
	{
		DateTime Now { get; }

	}
}
