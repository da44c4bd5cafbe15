namespace Garletor.BestMatchService.Contracts.Identity.V2
{
	/// <summary>
	/// Defines the <see cref="UserTO" />.
	/// </summary>
	public class UserTO
	{
		/// <summary>
		/// Gets or sets the Id.
		/// </summary>
		public string Id { get; set; }

		/// <summary>
		/// Gets or sets the GarletorId.
		/// </summary>
		public string GarletorId { get; set; }

		/// <summary>
		/// Gets or sets the Email.
		/// </summary>
		public string Email { get; set; }

		/// <summary>
		/// Gets or sets the FirstName.
		/// </summary>
		public string FirstName { get; set; }

		/// <summary>
		/// Gets or sets the LastName.
		/// </summary>
		public string LastName { get; set; }
	}
}
