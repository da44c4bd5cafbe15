using Garletor.LanguageCloud.Contracts.Account.To;

namespace Garletor.LanguageCloud.Contracts.Account
{
	/// <summary>
	/// Remote account service to handle the business operations in Localization service
	/// </summary>
	public interface IRemoteAccountCollectionService
	{
		/// <summary>
		/// Get languages
		/// </summary>
		/// <param name="active">Request containing filtering languages</param>
		/// <returns>Response containing list of languages and total number of languages</returns>
		LanguagesResponse GetLanguages(string active);

		/// <summary>
		/// Get language
		/// </summary>
		/// <param name="id">Language id</param>
		/// <returns>Response containing view language</returns>
		LanguageResponse GetLanguage(string id);

		/// <summary>
		/// Get country
		/// </summary>
		/// <param name="countryId">Country id</param>
		/// <returns>Response containing view country</returns>
		CountryResponse GetCountry(string countryId);

		/// <summary>
		/// Get state
		/// </summary>
		/// <param name="stateId">State id</param>
		/// <returns>Response containing view state</returns>
		StateResponse GetState(string stateId);


		/// <summary>
		/// Get language by code
		/// </summary>
		/// <param name="code">Language code</param>
		/// <returns>Response containing view language</returns>
		LanguageResponse GetLanguagesByCode(string code);
	}
}
