namespace Garletor.LanguagePlatform.MTConnectors.WelleTix
{
	/// <summary>
	/// Where the translation server is: its base address and its port (0 or 80 when the address
	/// alone names it).
	/// </summary>
	class Settings
	{
		public string BaseUrl { get; set; }

		public int Port { get; set; }
	}
}
