using Garletor.LanguageCloud.Contracts.Account.To;
using Garletor.LanguageCloud.Contracts.Web.To;

namespace Garletor.LanguageCloud.Contracts.Account
{
	/// <summary>
	/// Remote account service to handle the business operations in Localization service
	/// </summary>
	public interface IRemoteAccountService
	{		
		/// <summary>
		/// Method to handle account creation
		/// </summary>
		/// <param name="account">Account entity matching the request from the client</param>
		/// <returns>New created instance matching the external view from Localization API Service</returns>
		ViewAccountResponse CreateAccount(Account account);

		/// <summary>
		/// Retrieve the requested account instance from backend service
		/// </summary>
		/// <param name="accountId">Account id to look for in backend</param>
		/// <returns>Matching account instance according to the provided id</returns>
		ViewAccountResponse GetAccount(string accountId);
		
		/// <summary>
		/// Method to handle account updating
		/// </summary>
		/// <param name="accountId">Account id to look for in backend</param>
		/// <param name="account">Account instance that has the updated data</param>
		/// <returns>Returns the full structure of the record which has been updated</returns>
		ViewAccountResponse UpdateAccount(string accountId, Account account);

		/// <summary>
		/// Method to handle account deletion
		/// </summary>
		/// <param name="accountId">Account id to look for in backend</param>
		/// <returns>Returns the full structure of the deleted account</returns>
		GenericResponse DeleteAccountDistributed(string accountId);

		/// <summary>
		/// Method to handle account deletion
		/// </summary>
		/// <param name="accountId">Account id to look for in backend</param>
		/// <returns>Returns the full structure of the deleted account</returns>
		GenericResponse DeleteAccount(string accountId);

		/// <summary>
		/// Method to handle account updating (Currently used in Admin Portal and limited to only few attributes that are needed)
		/// </summary>
		/// <param name="accountId">Account id to look for in backend</param>
		/// <param name="account">Account instance that has the updated data</param>
		/// <returns>Returns the full structure of the record which has been updated</returns>
		ViewAccountResponse AdminUpdateAccount(string accountId, Account account);
	}
}
