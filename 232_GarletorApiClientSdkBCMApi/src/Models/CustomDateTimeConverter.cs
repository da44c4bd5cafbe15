using System.Globalization;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.BCMApi.Models
{
	public class CustomDateTimeConverter : IsoDateTimeConverter
	{
		public CustomDateTimeConverter()
		{
			// The value is converted to UTC before the literal 'Z' is written; for example
			// 2020-01-02T03:04:05.006Z.
			DateTimeFormat = "yyyy-MM-dd'T'HH:mm:ss.fff'Z'";
			DateTimeStyles = DateTimeStyles.AdjustToUniversal;
		}
	}
}
