using Garletor.LanguageCloud.Contracts.Account.To;

namespace Garletor.LanguageCloud.Contracts.Account
{
	/// <summary>
	/// Remote account profile service
	/// </summary>
	public interface IRemoteAccountProfileService
	{
		/// <summary>
		/// Creates a user profile
		/// </summary>
		/// <param name="userId">User id</param>
		/// <param name="request">Request containing the needed instructions for creation of profile</param>
		/// <returns>Response containing profile details</returns>
		ViewUserProfileResponse CreateProfile(string userId, CreateUserProfileOperationRequest request);

		/// <summary>
		/// Gets the profile from it's id
		/// </summary>
		/// <param name="userProfileId">User profile id</param>
		/// <returns>Response containing profile details</returns>
		ViewUserProfileResponse GetProfile(string userProfileId);

		/// <summary>
		/// Updates the profile
		/// </summary>
		/// <param name="userProfileId">User profile id</param>
		/// <param name="request">Request containing the needed instructions for updating a profile</param>
		/// <returns>Response containing profile details</returns>
		ViewUserProfileResponse UpdateProfile(string userProfileId, UpdateUserProfileOperationRequest request);

		/// <summary>
		/// Returns a profile by user and type
		/// </summary>
		/// <param name="userId">User id</param>
		/// <param name="profileType">The profile type</param>
		ViewUserProfileResponse ViewProfileByUserAndType(string userId, string profileType);

		/// <summary>
		/// Provides a response for the following questions: "Is the profile created?" and "When did the user created the profile?"
		/// </summary>
		/// <param name="userId">User id</param>
		/// <param name="profileType">The profile type</param>
		ViewUserProfileResponse HasProfileByUserAndType(string userId, string profileType);


		/// <summary>
		/// Gets the translation system from the db.
		/// </summary>
		ViewTranslationSystemsResponse GetTranslationSystems(TranslationSystemRequest request);

		/// <summary>
		/// Gets the developer profiles list.
		/// </summary>
		ViewDeveloperProfilesResponse GetDeveloperProfiles(DeveloperProfilesRequest req);

		/// <summary>
		/// Gets the language name for each translation system
		/// </summary>
		ViewLanguageExpertiseResponse GetLanguageExpertise4TranslationSystems(GetLanguagesRequest getLanguagesRequest);
	}
}
