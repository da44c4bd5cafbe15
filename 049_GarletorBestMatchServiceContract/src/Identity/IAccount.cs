namespace Garletor.BestMatchService.Contracts.Identity
{
	using System.Drawing;

	/// <summary>
	/// Defines the <see cref="IAccount" />.
	/// </summary>
	public interface IAccount
	{
		/// <summary>
		/// Gets or sets the Id.
		/// </summary>
		string Id { get; set; }

		/// <summary>
		/// Gets or sets the Name.
		/// </summary>
		string Name { get; set; }

		/// <summary>
		/// Gets the DecodedName.
		/// </summary>
		string DecodedName { get; }

		/// <summary>
		/// Gets or sets the OosId.
		/// </summary>
		string OosId { get; set; }

		/// <summary>
		/// Gets the LargeImage.
		/// </summary>
		Image LargeImage { get; }

		/// <summary>
		/// Gets the MediumImage.
		/// </summary>
		Image MediumImage { get; }

		/// <summary>
		/// Gets the SmallImage.
		/// </summary>
		Image SmallImage { get; }
	}
}
