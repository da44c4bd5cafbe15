/*
 * Returns the current UTC time as text to the second, formatted like yyyy-MM-ddTHH:mm:ssZ.
 */
using System;

namespace Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Common
{
	internal class DateTimeTimestampProvider : ITimestampProvider
	{
		public string GetTimestamp()
		{
			return DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ");
		}
	}
}
