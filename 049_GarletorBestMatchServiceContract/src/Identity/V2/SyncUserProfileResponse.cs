namespace Garletor.BestMatchService.Contracts.Identity.V2
{
	/// <summary>
	/// Defines the <see cref="SyncUserProfileResponse" />.
	/// </summary>
	public class SyncUserProfileResponse
	{
		/// <summary>
		/// Gets or sets the User.
		/// </summary>
		public UserTO User { get; set; }
	}
}
