namespace Garletor.Desktop.Platform.Services
{
	/// <summary>
	/// The user's choice about sending usage data.
	/// </summary>
	public interface ITelemetrySettings
	{
		/// <summary>
		/// Whether usage data is sent; always false while a machine policy turns feedback off.
		/// </summary>
		bool EnableTelemetrics { get; set; }

		/// <summary>
		/// The anonymous id of this installation in the usage data.
		/// </summary>
		string ClientUid { get; set; }
	}
}
