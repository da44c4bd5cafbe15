namespace Garletor.BestMatchService.Contracts.MTProxy.To.V2
{
	using System.Runtime.Serialization;

	/// <summary>
	/// Defines the ResourceType.
	/// </summary>
	public enum ResourceType
	{
		/// <summary>
		/// Defines the MT.
		/// </summary>
		[EnumMember(Value = "MT")]
		MT,

		/// <summary>
		/// Defines the TB.
		/// </summary>
		[EnumMember(Value = "TB")]
		TB,

		/// <summary>
		/// Defines the TM.
		/// </summary>
		[EnumMember(Value = "TM")]
		TM
	}
}
