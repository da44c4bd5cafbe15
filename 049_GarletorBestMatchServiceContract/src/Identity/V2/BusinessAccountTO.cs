namespace Garletor.BestMatchService.Contracts.Identity.V2
{
	using System.Drawing;

	using Desktop.Common.AccountIcon;
	using Newtonsoft.Json;

	/// <summary>
	/// Defines the <see cref="BusinessAccountTO" />.
	/// </summary>
	public class BusinessAccountTO : IAccount
	{
		/// <summary>
		/// Defines the Name.
		/// </summary>
		private string _name = "Cloud Account";

		/// <summary>
		/// Defines the BigImageSize.
		/// </summary>
		private const int BigImageSize = 64;

		/// <summary>
		/// Defines the MediumImageSize.
		/// </summary>
		private const int MediumImageSize = 24;

		/// <summary>
		/// Defines the SmallImageSize.
		/// </summary>
		private const int SmallImageSize = 16;

		/// <summary>
		/// Gets or sets the Id.
		/// </summary>
		[JsonProperty("accountId")]
		public string Id { get; set; }

		/// <summary>
		/// Gets or sets the Name.
		/// </summary>
		[JsonProperty("oosAccountName")]
		public string Name
		{
			// Never returns null or empty, because the setter rejects such values and the field
			// starts with a default.
			get => _name;
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					return;
				}

				// Null or empty values are ignored, so the previous name (initially "Cloud
				// Account") survives a missing or empty "oosAccountName" in the JSON.
				_name = value;
			}
		}

		/// <summary>
		/// Gets the DecodedName.
		/// </summary>
		public string DecodedName => System.Net.WebUtility.HtmlDecode(Name);

		/// <summary>
		/// Gets or sets the OosId.
		/// </summary>
		[JsonProperty("oosAccountId")]
		public string OosId { get; set; }

		/// <summary>
		/// Gets or sets the Membership.
		/// </summary>
		[JsonProperty("membership")]
		public string Membership { get; set; }

		/// <summary>
		/// Gets the LargeImage.
		/// </summary>
		public Image LargeImage => GetImage(BigImageSize);

		/// <summary>
		/// Gets the MediumImage.
		/// </summary>
		public Image MediumImage => GetImage(MediumImageSize);

		/// <summary>
		/// Gets the SmallImage.
		/// </summary>
		public Image SmallImage => GetImage(SmallImageSize);

		/// <summary>
		/// The GetImage.
		/// </summary>
		/// <param name="size">The <see cref="int"/>.</param>
		/// <returns>The <see cref="Image"/>.</returns>
		private Image GetImage(int size)
		{
			// A new bitmap is generated on every access to LargeImage, MediumImage or SmallImage;
			// the icon follows the current Name, so it changes if Name changes.
			return AccountIcon.GenerateBitmapAccount(
				Name,
				ImageResources.LanguageCloudAccount,
				size);
		}
	}
}
