using Garletor.LanguageCloud.Contracts.Account;
using Garletor.LanguageCloud.Contracts.Account.To;
using Garletor.LanguageCloud.Contracts.Session.To;
using Garletor.LanguageCloud.Contracts.Web.To;

namespace Garletor.LanguageCloud.Contracts.Identity;

/// <summary>
/// Proxy for calls to the remote user services.
/// </summary>
public interface IRemoteUserService
{
    /// <summary>
    /// Gets the user.
    /// </summary>
    /// <param name="userId">The user identifier.</param>
    /// <returns>Null if the user does not exist else the asked user in the response.</returns>
    ViewUserWithAllFieldsResponse GetUser(string userId);

    /// <summary>
    /// Updates the user.
    /// </summary>
    /// <param name="userId">The user identifier.</param>
    /// <param name="user">The user.</param>
    /// <returns></returns>
    ViewUserWithAllFieldsResponse UpdateUser(string userId, User user);

    /// <summary>
    /// Sends the ResetPasswordRequest email.
    /// </summary>
    /// <param name="sendResetPasswordEmailRequest">The user email form, which is wrapped in a request object</param>
    GenericResponse SendResetPasswordEmail(SendResetPasswordEmailRequest sendResetPasswordEmailRequest);

    /// <summary>
    /// Resets password.
    /// </summary>
    /// <param name="request">The request.</param>
    GenericResponse ResetPassword(ChangePasswordRequest request);

    /// <summary>
    /// Login the specified user and returns back the corresponding identity.
    /// </summary>
    /// <param name="user">The user.</param>
    /// <param name="profileType">Type of the profile.</param>
    /// <returns></returns>
    LoginResponse Login(User user, string profileType);

    /// <summary>
    /// Logout the specified session identifier.
    /// </summary>
    /// <param name="sid">The Session Identifier (Mandatory).</param>
    /// <returns></returns>
    GenericResponse Logout(string sid);

    /// <summary>
    /// Signups new uses (according to its type) in backend.
    /// </summary>
    /// <param name="signupCommand">The signupForm.</param>
    /// <returns></returns>
    UserSignupResponse SignupUser(SignupCommandRequest signupCommand);

    /// <summary>
    /// Gets the user for migration.
    /// </summary>
    /// <param name="userId">The user resource identifier.</param>
    /// <returns></returns>
    ViewUserResponse GetUserForOOSMigration(string userId);

    /// <summary>
    /// Migrate user.
    /// </summary>
    /// <param name="user">The user to be migrated.</param>
    /// <returns></returns>
    ViewUserResponse AdminMigrateUserInOOS(User user);

    /// <summary>
    /// Gets the user that belongs to the given account identifier. The account is the key here, not
    /// the user identifier taken by GetUser.
    /// </summary>
    ViewUserResponse GetUserByAccountId(string accountId);

    /// <summary>
    /// Gets the unique authentication token.
    /// </summary>
    /// <returns></returns>
    TokenResponse GetUniqueAuthToken();

    /// <summary>
    /// Validates the unique token.
    /// </summary>
    /// <param name="uniqueToken">The unique token.</param>
    /// <returns></returns>
    LoginResponse ValidateUniqueToken(string uniqueToken);
}
