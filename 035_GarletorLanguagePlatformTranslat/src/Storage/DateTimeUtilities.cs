using System;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.Storage
{
	/// <summary>
	/// Dates as the storage keeps them: in UTC, to the second.
	/// </summary>
	internal static class DateTimeUtilities
	{
		public static DateTime Normalize(DateTime dt)
		{
			if (dt.Kind == DateTimeKind.Local)
				dt = dt.ToUniversalTime();
			return new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second, DateTimeKind.Utc);
		}
	}
}
