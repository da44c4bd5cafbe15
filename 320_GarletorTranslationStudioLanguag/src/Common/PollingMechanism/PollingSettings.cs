using Microsoft.Extensions.Logging;

namespace Garletor.TranslationStudio.LanguageCloud.Common.PollingMechanism
{
	/// <summary>
	/// How often <see cref="PollingAgent"/> asks: first after ShortDuration milliseconds, then, when
	/// IncreasePollingInterval is set, Rate times longer each time up to Threshold milliseconds. With
	/// Timeout set, polling gives up once Threshold milliseconds have passed in all.
	/// </summary>
	public class PollingSettings
	{
		public bool IncreasePollingInterval { get; set; }

		public int Rate { get; set; } = 1;

		public int ShortDuration { get; set; } = 1000;

		public int Threshold { get; set; }

		public bool Timeout { get; set; }

		public ILogger Logger { get; set; }
	}
}
