/*
 * Calls the gw-identity-web service for user accounts: reading and updating users, password reset
 * and change, login and logout, signup, migration-related admin lookups, and one-time auth tokens.
 * Every method follows the same sequence: build the URL, send through the inherited SendRequest,
 * pass a non-success response to HandleError, and read the body synchronously. The body is then
 * deserialized with settings that skip null and default JSON values. Login, Logout and SignupUser
 * pass an extra false argument to SendRequest, which the other methods do not. The only state held
 * is the inherited Context, set by the second constructor.
 */
using System.Collections.Generic;
using System.Net.Http;
using Newtonsoft.Json;
using Garletor.LanguageCloud.Common;
using Garletor.LanguageCloud.Contracts.Account;
using Garletor.LanguageCloud.Contracts.Account.To;
using Garletor.LanguageCloud.Contracts.Identity;
using Garletor.LanguageCloud.Contracts.Session.To;
using Garletor.LanguageCloud.Contracts.Web.To;

namespace Garletor.LanguageCloud.Client.Identity
{
    public class RemoteUserServiceClient : AbstractApiClient
    {
        public RemoteUserServiceClient()
        {
        }

        /// <summary>
        /// Stores the given context in the inherited Context used by the base request helpers.
        /// </summary>
        public RemoteUserServiceClient(ApiContext context)
        {
            Context = context;
        }

        /// <summary>
        /// Reads a single user with all fields; the user id fills the {userId} path segment.
        /// </summary>
        public virtual ViewUserWithAllFieldsResponse GetUser(string userId)
        {
            string url = "gw-identity-web/users/{userId}";
            Dictionary<string, object> urlParametersDictionary = new Dictionary<string, object>();
            urlParametersDictionary.Add("userId", userId);
            url = ReplaceUrlParameters(url, urlParametersDictionary);
            HttpResponseMessage responseMessage = SendRequest(url, HttpMethod.Get, null, null);
            if(!responseMessage.IsSuccessStatusCode)
            {
                HandleError(responseMessage);
            }
            string resultAsString = responseMessage.Content.ReadAsStringAsync().Result;
            JsonSerializerSettings deserializeSettings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                DefaultValueHandling = DefaultValueHandling.Ignore
            };
            return JsonConvert.DeserializeObject<ViewUserWithAllFieldsResponse>(resultAsString, deserializeSettings);
        }

        /// <summary>
        /// Uses the same path as GetUser but sends a PUT with the user object as the request body.
        /// It returns the user as the service sends it back.
        /// </summary>
        public virtual ViewUserWithAllFieldsResponse UpdateUser(string userId, User user)
        {
            string url = "gw-identity-web/users/{userId}";
            Dictionary<string, object> urlParametersDictionary = new Dictionary<string, object>();
            urlParametersDictionary.Add("userId", userId);
            url = ReplaceUrlParameters(url, urlParametersDictionary);
            HttpResponseMessage responseMessage = SendRequest(url, HttpMethod.Put, user, null);
            if(!responseMessage.IsSuccessStatusCode)
            {
                HandleError(responseMessage);
            }
            string resultAsString = responseMessage.Content.ReadAsStringAsync().Result;
            JsonSerializerSettings deserializeSettings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                DefaultValueHandling = DefaultValueHandling.Ignore
            };
            return JsonConvert.DeserializeObject<ViewUserWithAllFieldsResponse>(resultAsString, deserializeSettings);
        }

        /// <summary>
        /// Posts the request object to the reset-password path and returns the service's generic
        /// reply.
        /// </summary>
        public virtual GenericResponse SendResetPasswordEmail(SendResetPasswordEmailRequest sendResetPasswordEmailRequest)
        {
            string url = "gw-identity-web/reset-password";
            HttpResponseMessage responseMessage = SendRequest(url, HttpMethod.Post, sendResetPasswordEmailRequest, null);
            if (!responseMessage.IsSuccessStatusCode)
            {
                HandleError(responseMessage);
            }
            string resultAsString = responseMessage.Content.ReadAsStringAsync().Result;
            JsonSerializerSettings deserializeSettings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                DefaultValueHandling = DefaultValueHandling.Ignore
            };
            return JsonConvert.DeserializeObject<GenericResponse>(resultAsString, deserializeSettings);
        }

        /// <summary>
        /// Posts a ChangePasswordRequest to the change-password path. Despite the method name, the
        /// URL it targets is change-password, not reset-password.
        /// </summary>
        public virtual GenericResponse ResetPassword(ChangePasswordRequest request)
        {
            string url = "gw-identity-web/change-password";
            HttpResponseMessage responseMessage = SendRequest(url, HttpMethod.Post, request, null);
            if (!responseMessage.IsSuccessStatusCode)
            {
                HandleError(responseMessage);
            }
            string resultAsString = responseMessage.Content.ReadAsStringAsync().Result;
            JsonSerializerSettings deserializeSettings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                DefaultValueHandling = DefaultValueHandling.Ignore
            };
            return JsonConvert.DeserializeObject<GenericResponse>(resultAsString, deserializeSettings);
        }

        /// <summary>
        /// Logs a user in by posting the user object as the body.
        /// </summary>
        public virtual LoginResponse Login(User user, string profileType)
        {
            string url = "gw-identity-web/login";
            Dictionary<string, string> customHeaders = new Dictionary<string, string>();
            // The profile type travels as a custom request header named profileType, not in the
            // URL or the body.
            customHeaders.Add("profileType", profileType);
            // The trailing false distinguishes this call from the ordinary authenticated-style
            // calls in this class. Its exact meaning is defined by SendRequest.
            HttpResponseMessage responseMessage = SendRequest(url, HttpMethod.Post, user, customHeaders, false);
            if (!responseMessage.IsSuccessStatusCode)
            {
                HandleError(responseMessage);
            }
            string resultAsString = responseMessage.Content.ReadAsStringAsync().Result;
            JsonSerializerSettings deserializeSettings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                DefaultValueHandling = DefaultValueHandling.Ignore
            };
            return JsonConvert.DeserializeObject<LoginResponse>(resultAsString, deserializeSettings);
        }

        /// <summary>
        /// Ends a session: the session id goes in the "sid" query parameter, and the POST carries
        /// no body.
        /// </summary>
        public virtual GenericResponse Logout(string sid)
        {
            string url = "gw-identity-web/logout";
            url = AppendParamToUrl(url, "sid", sid);
            HttpResponseMessage responseMessage = SendRequest(url, HttpMethod.Post, null, null, false);
            if (!responseMessage.IsSuccessStatusCode)
            {
                HandleError(responseMessage);
            }
            string resultAsString = responseMessage.Content.ReadAsStringAsync().Result;
            JsonSerializerSettings deserializeSettings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                DefaultValueHandling = DefaultValueHandling.Ignore
            };
            return JsonConvert.DeserializeObject<GenericResponse>(resultAsString, deserializeSettings);
        }

        /// <summary>
        /// Creates a user by posting the signup command to the users collection path, with the same
        /// extra false argument as Login and Logout.
        /// </summary>
        public virtual UserSignupResponse SignupUser(SignupCommandRequest signupCommand)
        {
            string url = "gw-identity-web/users";
            HttpResponseMessage responseMessage = SendRequest(url, HttpMethod.Post, signupCommand, null, false);
            if (!responseMessage.IsSuccessStatusCode)
            {
                HandleError(responseMessage);
            }
            string resultAsString = responseMessage.Content.ReadAsStringAsync().Result;
            JsonSerializerSettings deserializeSettings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                DefaultValueHandling = DefaultValueHandling.Ignore
            };
            return JsonConvert.DeserializeObject<UserSignupResponse>(resultAsString, deserializeSettings);
        }

        /// <summary>
        /// Admin lookup of a user for migration, with the user id in the {userId} segment of the
        /// admin path.
        /// </summary>
        public virtual ViewUserResponse GetUserForOOSMigration(string userId)
        {
            string url = "gw-identity-web/admin/oos-migration-users/{userId}";
            Dictionary<string, object> urlParametersDictionary = new Dictionary<string, object>();
            urlParametersDictionary.Add("userId", userId);
            url = ReplaceUrlParameters(url, urlParametersDictionary);
            HttpResponseMessage responseMessage = SendRequest(url, HttpMethod.Get, null, null);
            if(!responseMessage.IsSuccessStatusCode)
            {
                HandleError(responseMessage);
            }
            string resultAsString = responseMessage.Content.ReadAsStringAsync().Result;
            JsonSerializerSettings deserializeSettings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                DefaultValueHandling = DefaultValueHandling.Ignore
            };
            return JsonConvert.DeserializeObject<ViewUserResponse>(resultAsString, deserializeSettings);
        }

        /// <summary>
        /// Sends the user as the body of a PUT. The path has no id segment, so the user object
        /// itself identifies the target.
        /// </summary>
        public virtual ViewUserResponse AdminMigrateUserInOOS(User user)
        {
            string url = "gw-identity-web/admin-migrate-user-in-oos";
            HttpResponseMessage responseMessage = SendRequest(url, HttpMethod.Put, user, null);
            if(!responseMessage.IsSuccessStatusCode)
            {
                HandleError(responseMessage);
            }
            string resultAsString = responseMessage.Content.ReadAsStringAsync().Result;
            JsonSerializerSettings deserializeSettings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                DefaultValueHandling = DefaultValueHandling.Ignore
            };
            return JsonConvert.DeserializeObject<ViewUserResponse>(resultAsString, deserializeSettings);
        }

        /// <summary>
        /// Returns the users under an account, with the account id filling the {accountId} segment
        /// in the middle of the path.
        /// </summary>
        public virtual ViewUserResponse GetUserByAccountId(string accountId)
        {
            string url = "gw-identity-web/accounts/{accountId}/users";
            Dictionary<string, object> urlParametersDictionary = new Dictionary<string, object>();
            urlParametersDictionary.Add("accountId", accountId);
            url = ReplaceUrlParameters(url, urlParametersDictionary);
            HttpResponseMessage responseMessage = SendRequest(url, HttpMethod.Get, null, null);
            if (!responseMessage.IsSuccessStatusCode)
            {
                HandleError(responseMessage);
            }
            string resultAsString = responseMessage.Content.ReadAsStringAsync().Result;
            JsonSerializerSettings deserializeSettings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                DefaultValueHandling = DefaultValueHandling.Ignore
            };
            return JsonConvert.DeserializeObject<ViewUserResponse>(resultAsString, deserializeSettings);
        }

        /// <summary>
        /// Requests a one-time auth token with a plain GET; no parameters or body are sent.
        /// </summary>
        public virtual TokenResponse GetUniqueAuthToken()
        {
            string url = "gw-identity-web/unique-auth-token";
            HttpResponseMessage responseMessage = SendRequest(url, HttpMethod.Get, null, null);
            if (!responseMessage.IsSuccessStatusCode)
            {
                HandleError(responseMessage);
            }
            string resultAsString = responseMessage.Content.ReadAsStringAsync().Result;
            JsonSerializerSettings deserializeSettings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                DefaultValueHandling = DefaultValueHandling.Ignore
            };
            return JsonConvert.DeserializeObject<TokenResponse>(resultAsString, deserializeSettings);
        }

        /// <summary>
        /// Checks a token from GetUniqueAuthToken and, on success, returns a LoginResponse, the
        /// same type Login returns.
        /// </summary>
        public virtual LoginResponse ValidateUniqueToken(string  uniqueToken)
        {
            string url = "gw-identity-web/validate-unique-auth-token";
            Dictionary<string, object> urlParametersDictionary = new Dictionary<string, object>();
            urlParametersDictionary.Add("token", uniqueToken);
            url = ReplaceUrlParameters(url, urlParametersDictionary);
            // Sent as a GET with no body, after the token value has been handed to
            // ReplaceUrlParameters under the key "token".
            HttpResponseMessage responseMessage = SendRequest(url, HttpMethod.Get, null, null);
            if (!responseMessage.IsSuccessStatusCode)
            {
                HandleError(responseMessage);
            }
            string resultAsString = responseMessage.Content.ReadAsStringAsync().Result;
            JsonSerializerSettings deserializeSettings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                DefaultValueHandling = DefaultValueHandling.Ignore
            };
            return JsonConvert.DeserializeObject<LoginResponse>(resultAsString, deserializeSettings);
        }
    }
}
