using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.BCMApi.Models
{
	public class CustomDateTimeConverter : IsoDateTimeConverter
	{
		public CustomDateTimeConverter()
		{
			// The literal 'Z' is written without converting the value, so values should already be
			// UTC; for example 2020-01-02T03:04:05.006Z.
			DateTimeFormat = "yyyy-MM-dd'T'HH:mm:ss.fff'Z'";
		}
	}
}
