namespace Garletor.BestMatchService.Contracts.MTProxy.To.V2
{
	using System.Runtime.Serialization;

	/// <summary>
	/// Defines the Status.
	/// </summary>
	public enum Status
	{
		/// <summary>
		/// Defines the SUCCESFUL.
		/// </summary>
		[EnumMember(Value = "SUCCESFUL")]
		SUCCESFUL,

		/// <summary>
		/// Defines the UNSUCCESFUL.
		/// </summary>
		[EnumMember(Value = "UNSUCCESFUL")]
		UNSUCCESFUL
	}
}
