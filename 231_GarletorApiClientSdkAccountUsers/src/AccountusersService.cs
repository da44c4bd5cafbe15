using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Garletor.ApiClientSdk.Core;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using System.Text;
using System.ComponentModel.DataAnnotations;
using Garletor.ApiClientSdk.AccountUsers;
using Garletor.ApiClientSdk.AccountUsers.Model;

namespace Garletor.ApiClientSdk.AccountUsers
{
	[System.CodeDom.Compiler.GeneratedCode("NSwag", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
	public class AccountUsersService : ClientBase, IAccountUsersService
	{
		private System.Net.Http.HttpClient _httpClient;
		private System.Lazy<Newtonsoft.Json.JsonSerializerSettings> _settings;

		private string _baseUrl = new System.Uri("http://localhost:8019/accountusers/v1").PathAndQuery;

		public AccountUsersService()
		{
			_settings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(() =>
			{
				return CreateSerializerSettings();
			});
		}

		private Newtonsoft.Json.JsonSerializerSettings CreateSerializerSettings()
		{
			var settings = new Newtonsoft.Json.JsonSerializerSettings();

			return settings;
		}

		public string BaseUrl
		{
			get { return _baseUrl; }
        	set { _baseUrl = value; }
		}

		protected Newtonsoft.Json.JsonSerializerSettings JsonSerializerSettings { get { return _settings.Value; } }

		/// <param name="token">The invitation token.</param>
        /// <returns>Successfully redeemed invitation.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task<InvitationResponse> RedeemInvitationAsync(string token, System.Threading.CancellationToken cancellationToken = default)
		{
			if (token == null)
				throw new System.ArgumentNullException("token");
	
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/invitations/").Append(token).Append("/redeem");

			var method_ = new System.Net.Http.HttpMethod("PUT");

			using var response_ = await RestClient.SendRequestAsync(urlBuilder_.ToString(), method_, null, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<InvitationResponse>(stream_);
		}

		/// <param name="token">The confirmation token.</param>
        /// <returns>Approved confirmation.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task<ConfirmationOutput> ApproveConfirmationAsync(string token, System.Threading.CancellationToken cancellationToken = default)
		{
			if (token == null)
				throw new System.ArgumentNullException("token");
	
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/confirmations/").Append(token).Append("/approve");

			var method_ = new System.Net.Http.HttpMethod("PUT");

			using var response_ = await RestClient.SendRequestAsync(urlBuilder_.ToString(), method_, null, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<ConfirmationOutput>(stream_);
		}

		/// <param name="token">The confirmation token.</param>
        /// <returns>Ok: rejected confirmation.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task<ConfirmationOutput> RejectConfirmationAsync(string token, System.Threading.CancellationToken cancellationToken = default)
		{
			if (token == null)
				throw new System.ArgumentNullException("token");
	
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/confirmations/").Append(token).Append("/reject");

			var method_ = new System.Net.Http.HttpMethod("PUT");

			using var response_ = await RestClient.SendRequestAsync(urlBuilder_.ToString(), method_, null, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<ConfirmationOutput>(stream_);
		}

		/// <param name="invitationId">The invitation identifier.</param>
        /// <returns>Ok: invitation resend generic response.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task<GenericResponse> ResendInvitationAsync(string invitationId, System.Threading.CancellationToken cancellationToken = default)
		{
			if (invitationId == null)
				throw new System.ArgumentNullException("invitationId");
	
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/invitations/").Append(invitationId).Append("/resend");

			var method_ = new System.Net.Http.HttpMethod("PUT");

			using var response_ = await RestClient.SendRequestAsync(urlBuilder_.ToString(), method_, null, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<GenericResponse>(stream_);
		}

		/// <param name="confirmationId">The confirmation identifier.</param>
        /// <returns>Ok: confirmation resend generic response.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task<GenericResponse> ResendConfirmationAsync(string confirmationId, System.Threading.CancellationToken cancellationToken = default)
		{
			if (confirmationId == null)
				throw new System.ArgumentNullException("confirmationId");
	
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/confirmations/").Append(confirmationId).Append("/resend");

			var method_ = new System.Net.Http.HttpMethod("PUT");

			using var response_ = await RestClient.SendRequestAsync(urlBuilder_.ToString(), method_, null, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<GenericResponse>(stream_);
		}

		/// <param name="accountUserId">ID of the account user</param>
        /// <returns>Ok: invitation resend generic response.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task<GenericResponse> ResendInvitationByAccountUserAsync(string accountUserId, System.Threading.CancellationToken cancellationToken = default)
		{
			if (accountUserId == null)
				throw new System.ArgumentNullException("accountUserId");
	
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/invitations/accountuser/").Append(accountUserId).Append("/resend");

			var method_ = new System.Net.Http.HttpMethod("PUT");

			using var response_ = await RestClient.SendRequestAsync(urlBuilder_.ToString(), method_, null, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<GenericResponse>(stream_);
		}

		/// <param name="accountUserId">ID of the account user</param>
        /// <returns>Ok: confirmation resend generic response.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task<GenericResponse> ResendConfirmationByAccountUserAsync(string accountUserId, System.Threading.CancellationToken cancellationToken = default)
		{
			if (accountUserId == null)
				throw new System.ArgumentNullException("accountUserId");
	
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/confirmations/accountuser/").Append(accountUserId).Append("/resend");

			var method_ = new System.Net.Http.HttpMethod("PUT");

			using var response_ = await RestClient.SendRequestAsync(urlBuilder_.ToString(), method_, null, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<GenericResponse>(stream_);
		}

		/// <param name="invitationId">The invitation identifier.</param>
        /// <returns>Invitation retrieved.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task<InvitationResponse> GetInvitationAsync(string invitationId, System.Threading.CancellationToken cancellationToken = default)
		{
			if (invitationId == null)
				throw new System.ArgumentNullException("invitationId");
	
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/invitations/").Append(invitationId);

			var method_ = new System.Net.Http.HttpMethod("GET");

			using var response_ = await RestClient.SendRequestAsync(urlBuilder_.ToString(), method_, null, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<InvitationResponse>(stream_);
		}

		/// <param name="invitationId">The invitation identifier.</param>
        /// <returns>Invitation updated.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task<InvitationResponse> UpdateInvitationAsync(string invitationId, InvitationRequest body = null, System.Threading.CancellationToken cancellationToken = default)
		{
			if (invitationId == null)
				throw new System.ArgumentNullException("invitationId");
	
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/invitations/").Append(invitationId);

			var method_ = new System.Net.Http.HttpMethod("PUT");

			using var response_ = await RestClient.SendRequestAsync(urlBuilder_.ToString(), method_, body, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<InvitationResponse>(stream_);
		}

		/// <param name="invitationId">The invitation identifier.</param>
        /// <returns>Invitation deleted.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task DeleteInvitationAsync(string invitationId, System.Threading.CancellationToken cancellationToken = default)
		{
			if (invitationId == null)
				throw new System.ArgumentNullException("invitationId");
	
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/invitations/").Append(invitationId);

			var method_ = new System.Net.Http.HttpMethod("DELETE");

			using var response_ = await RestClient.SendRequestAsync(urlBuilder_.ToString(), method_, null, cancellationToken).ConfigureAwait(false);
		}

		/// <param name="accountUserId">The account user identifier.</param>
        /// <param name="status">The invitation status.</param>
        /// <param name="page">Specifies the current page number.</param>
        /// <param name="pageSize">Specifies the number of records to return per page.</param>
        /// <param name="location">Location ID.</param>
        /// <returns>Ok: invitation found.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		/// <remarks>Get all <b>Invitations</b> by query using paginate mechanism if desire.</remarks>
		public async System.Threading.Tasks.Task<Response7> ListInvitationsAsync(string accountUserId = null, Status? status = default, int? page = default, int? pageSize = default, string location = null, System.Threading.CancellationToken cancellationToken = default)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/invitations");
			var urlBuilder_parameters = new Dictionary<string, object>() {{"accountUserId", accountUserId}, {"status", status}, {"page", page}, {"pageSize", pageSize}, {"location", location}};
			var url_ = UrlBuilder.BuildWithParameters(urlBuilder_.ToString(), urlBuilder_parameters);

			var method_ = new System.Net.Http.HttpMethod("GET");

			using var response_ = await RestClient.SendRequestAsync(url_, method_, null, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<Response7>(stream_);
		}

		/// <returns>Ok: invitation output.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task<InvitationResponse> CreateInvitationAsync(InvitationRequest body = null, System.Threading.CancellationToken cancellationToken = default)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/invitations");

			var method_ = new System.Net.Http.HttpMethod("POST");

			using var response_ = await RestClient.SendRequestAsync(urlBuilder_.ToString(), method_, body, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<InvitationResponse>(stream_);
		}

		/// <param name="bulkJobId">The account users bulk job identifier.</param>
        /// <returns>Check account users bulk job status.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		/// <remarks>Check account users bulk job status by id.</remarks>
		public async System.Threading.Tasks.Task<Response> CheckAccountUsersBulkStatusAsync(string bulkJobId, System.Threading.CancellationToken cancellationToken = default)
		{
			if (bulkJobId == null)
				throw new System.ArgumentNullException("bulkJobId");
	
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/admin/monitor/").Append(bulkJobId);

			var method_ = new System.Net.Http.HttpMethod("GET");

			using var response_ = await RestClient.SendRequestAsync(urlBuilder_.ToString(), method_, null, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<Response>(stream_);
		}

		/// <param name="accountId">The account identifier.</param>
        /// <returns>Accountuser created.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		/// <remarks>Create an <i>Active <b>Account User</b></i>. System Admin action.</remarks>
		public async System.Threading.Tasks.Task<AccountUserResponse> AdminCreateActiveAccountUserAsync(string accountId, AdminAccountuserInput body = null, System.Threading.CancellationToken cancellationToken = default)
		{
			if (accountId == null)
				throw new System.ArgumentNullException("accountId");
	
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/admin/").Append(accountId).Append("/accountusers/active");

			var method_ = new System.Net.Http.HttpMethod("POST");

			using var response_ = await RestClient.SendRequestAsync(urlBuilder_.ToString(), method_, body, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<AccountUserResponse>(stream_);
		}

		/// <param name="accountId">The account identifier.</param>
        /// <returns>Ok: accountuser created.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		/// <remarks>Create a <i>Pending-Free <b>Account User</b></i>. System Admin action.</remarks>
		public async System.Threading.Tasks.Task<ConfirmationOutput> CreateActiveFreeAccountUserAsync(string accountId, AdminAccountuserInput body = null, System.Threading.CancellationToken cancellationToken = default)
		{
			if (accountId == null)
				throw new System.ArgumentNullException("accountId");
	
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/admin/").Append(accountId).Append("/accountusers/pending-free");

			var method_ = new System.Net.Http.HttpMethod("POST");

			using var response_ = await RestClient.SendRequestAsync(urlBuilder_.ToString(), method_, body, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<ConfirmationOutput>(stream_);
		}

		/// <param name="accountId">The account identifier.</param>
        /// <returns>Account users bulk creation job identifier.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		/// <remarks>Create <i>Active <b>Account Users</b></i>. System Admin action.</remarks>
		public async System.Threading.Tasks.Task<Response> CreateAccountUsersBulkAsync(string accountId, Body body = null, System.Threading.CancellationToken cancellationToken = default)
		{
			if (accountId == null)
				throw new System.ArgumentNullException("accountId");
	
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/admin/").Append(accountId).Append("/accountusers/active/bulk");

			var method_ = new System.Net.Http.HttpMethod("POST");

			using var response_ = await RestClient.SendRequestAsync(urlBuilder_.ToString(), method_, body, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<Response>(stream_);
		}

		/// <param name="status">Status</param>
        /// <param name="membership">The membership criteria.</param>
        /// <param name="search">Search</param>
        /// <param name="includeGroups">Include the account user's groups.</param>
        /// <param name="includeHiddenGroups">Include hidden groups.</param>
        /// <param name="includeInactiveUsers">Include <i>Inactive</i> profiles.</param>
        /// <param name="userIds">User identifiers.</param>
        /// <param name="accountUserIds">The account user identifiers.</param>
        /// <param name="serviceTypes">Services to filter by.</param>
        /// <param name="sourceLanguage">Source language.</param>
        /// <param name="free">User type is free.</param>
        /// <param name="targetLanguages">Target languages.</param>
        /// <param name="userType">User type.</param>
        /// <param name="location">Location ID.</param>
        /// <param name="ancestor">Enterprise Domain</param>
        /// <param name="top">Returns only the first n results (max 1000)</param>
        /// <param name="skip">Skips the first n results</param>
        /// <param name="sortField">Sorting Field</param>
        /// <param name="sortOrder">Sorting Order [Asc-Desc]</param>
        /// <param name="page">Specifies the current page number.</param>
        /// <param name="pageSize">Specifies the number of records to return per page.</param>
        /// <param name="showPermissions">Include the account user's permissions.</param>
        /// <param name="showPath">Include the account user's path.</param>
        /// <param name="showProfile">Include the account user's profile.</param>
        /// <param name="displayName">The display name (username).</param>
        /// <param name="createdStart">Filter account users for which items created date is between than createdStart and createdEnd.</param>
        /// <param name="createdEnd">Filter account users for which items created date is between than createdStart and createdEnd</param>
        /// <param name="lastModifiedStart">Filter account users by modified start date.</param>
        /// <param name="lastModifiedEnd">Filter account users by modified end date.</param>
        /// <param name="sortDomains">Sort result by enterprise domains name.</param>
        /// <param name="accessQuery">Access Glob Expression Query</param>
        /// <param name="showAnonymizedUsers">Indicates whether or not to show also the anonymized users. Only the users with the corresponding role (SYSTEM_ADMIN and ACCOUNT_ADMIN) can invoke it.
        /// </param>
        /// <param name="groupIds">Group identifiers.</param>
        /// <param name="folder">Folder field </param>
        /// <param name="showResourceProperties">Show resource properties</param>
        /// <param name="existsUserId">Include Account User with no correspondent user on Users Microservice.</param>
        /// <param name="invitationSent">Include Account User with pending invitations.</param>
        /// <param name="providedServices">Provided services</param>
        /// <param name="serviceUsersMustHaveDelegates">Service Users Must Have Delegates</param>
        /// <returns>Ok: accountusers found.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		/// <remarks>Get all <b>Account Users</b> by query using paginate mechanism if desire.</remarks>
		public async System.Threading.Tasks.Task<AccountUsersResponse> ListAccountUsersAsync(Status2? status = default, Membership? membership = default, string search = null, bool? includeGroups = default, bool? includeHiddenGroups = default, bool? includeInactiveUsers = default, System.Collections.Generic.IEnumerable<string> userIds = null, System.Collections.Generic.IEnumerable<string> accountUserIds = null, System.Collections.Generic.IEnumerable<string> serviceTypes = null, string sourceLanguage = null, bool? free = default, System.Collections.Generic.IEnumerable<string> targetLanguages = null, UserType? userType = default, string location = null, string ancestor = null, int? top = default, int? skip = default, string sortField = null, string sortOrder = null, int? page = default, int? pageSize = default, bool? showPermissions = default, bool? showPath = default, bool? showProfile = default, string displayName = null, System.DateTimeOffset? createdStart = default, System.DateTimeOffset? createdEnd = default, System.DateTimeOffset? lastModifiedStart = default, System.DateTimeOffset? lastModifiedEnd = default, System.Collections.Generic.IEnumerable<string> sortDomains = null, string accessQuery = null, bool? showAnonymizedUsers = default, System.Collections.Generic.IEnumerable<string> groupIds = null, string email = null, string strategy = null, string folder = null, bool? showResourceProperties = default, bool? existsUserId = default, bool? invitationSent = default, System.Collections.Generic.IEnumerable<string> providedServices = null, bool? serviceUsersMustHaveDelegates = default, System.Threading.CancellationToken cancellationToken = default)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/accountusers");
			var urlBuilder_parameters = new Dictionary<string, object>() {{"status", status}, {"membership", membership}, {"search", search}, {"includeGroups", includeGroups}, {"includeHiddenGroups", includeHiddenGroups}, {"includeInactiveUsers", includeInactiveUsers}, {"userIds", userIds}, {"accountUserIds", accountUserIds}, {"serviceTypes", serviceTypes}, {"sourceLanguage", sourceLanguage}, {"free", free}, {"targetLanguages", targetLanguages}, {"userType", userType}, {"location", location}, {"ancestor", ancestor}, {"top", top}, {"skip", skip}, {"sortField", sortField}, {"sortOrder", sortOrder}, {"page", page}, {"pageSize", pageSize}, {"showPermissions", showPermissions}, {"showPath", showPath}, {"showProfile", showProfile}, {"displayName", displayName}, {"createdStart", createdStart}, {"createdEnd", createdEnd}, {"lastModifiedStart", lastModifiedStart}, {"lastModifiedEnd", lastModifiedEnd}, {"sortDomains", sortDomains}, {"accessQuery", accessQuery}, {"showAnonymizedUsers", showAnonymizedUsers}, {"groupIds", groupIds}, {"email", email}, {"strategy", strategy}, {"folder", folder}, {"showResourceProperties", showResourceProperties}, {"existsUserId", existsUserId}, {"invitationSent", invitationSent}, {"providedServices", providedServices}, {"serviceUsersMustHaveDelegates", serviceUsersMustHaveDelegates}};
			var url_ = UrlBuilder.BuildWithParameters(urlBuilder_.ToString(), urlBuilder_parameters);

			var method_ = new System.Net.Http.HttpMethod("GET");

			using var response_ = await RestClient.SendRequestAsync(url_, method_, null, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<AccountUsersResponse>(stream_);
		}

		/// <summary>
		/// Lists account users with the filters of a query parameters object, which maps them to
		/// the query string itself.
		/// </summary>
		public async System.Threading.Tasks.Task<AccountUsersResponse> ListAccountUsersAsync(QueryParameters.AccountUserQueryParameters queryParameters, System.Threading.CancellationToken cancellationToken = default)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/accountusers");
			var url_ = UrlBuilder.BuildWithParameters(urlBuilder_.ToString(), queryParameters.UrlParamMapping);

			var method_ = new System.Net.Http.HttpMethod("GET");

			using var response_ = await RestClient.SendRequestAsync(url_, method_, null, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<AccountUsersResponse>(stream_);
		}

		/// <returns>Ok: accountuser output.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task<AccountUserResponse> CreateAccountUserAsync(AccountUserRequest body = null, System.Threading.CancellationToken cancellationToken = default)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/accountusers");

			var method_ = new System.Net.Http.HttpMethod("POST");

			using var response_ = await RestClient.SendRequestAsync(urlBuilder_.ToString(), method_, body, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<AccountUserResponse>(stream_);
		}

		/// <returns>Ok: account users found.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task<AccountUsersResponse> AccountUserInputBulkAsync(AccountuserInputBulk body = null, System.Threading.CancellationToken cancellationToken = default)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/accountusers/bulk");

			var method_ = new System.Net.Http.HttpMethod("POST");

			using var response_ = await RestClient.SendRequestAsync(urlBuilder_.ToString(), method_, body, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<AccountUsersResponse>(stream_);
		}

		/// <returns>Account user invitation and sent or not e-mail</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task<InviteAccountUserResponse> CreateAccountUserInvitationAsync(InviteAccountUserRequest body = null, System.Threading.CancellationToken cancellationToken = default)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/accountusers/invite");

			var method_ = new System.Net.Http.HttpMethod("POST");

			using var response_ = await RestClient.SendRequestAsync(urlBuilder_.ToString(), method_, body, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<InviteAccountUserResponse>(stream_);
		}

		/// <param name="accountId">The account identifier.</param>
        /// <param name="page">Specifies the current page number.</param>
        /// <param name="pageSize">Specifies the number of records to return per page.</param>
        /// <param name="status">Account user status.</param>
        /// <param name="membership">The membership criteria.</param>
        /// <param name="search">Search</param>
        /// <param name="includeGroups">Include the account user's groups.</param>
        /// <param name="includeHiddenGroups">Include hidden groups.</param>
        /// <param name="userIds">User identifiers.</param>
        /// <param name="accountUserIds">The account user identifiers.</param>
        /// <param name="showPath">Include the account user's path.</param>
        /// <param name="email">Account user email.</param>
        /// <param name="displayName">The display name (username).</param>
        /// <param name="createdStart">Filter account users for which items created date is between than createdStart and createdEnd.</param>
        /// <param name="createdEnd">Filter account users for which items created date is between than createdStart and createdEnd</param>
        /// <param name="lastModifiedStart">Filter account users by modified start date.</param>
        /// <param name="lastModifiedEnd">Filter account users by modified end date.</param>
        /// <param name="includeInactiveUsers">If true, include the deactivated accounts</param>
        /// <param name="serviceTypes">Services to filter by.</param>
        /// <param name="sourceLanguage">Source language.</param>
        /// <param name="free">User type is free.</param>
        /// <param name="targetLanguages">Target languages.</param>
        /// <param name="top">Returns only the first n results (max 1000)</param>
        /// <param name="skip">Skips the first n results</param>
        /// <param name="sortField">Sorting Field</param>
        /// <param name="sortOrder">Sorting Order</param>
        /// <param name="sortDomains">Sort result by enterprise domains name.</param>
        /// <param name="location">Location ID.</param>
        /// <param name="ancestor">Enterprise Domain</param>
        /// <param name="userType">User type.</param>
        /// <param name="accessQuery">Access Glob Expression Query</param>
        /// <param name="folder">Folder field</param>
        /// <param name="groupIds">Group identifiers.</param>
        /// <param name="showAnonymizedUsers">Indicates whether or not to show also the anonymized users. Only the users with the corresponding role (SYSTEM_ADMIN and ACCOUNT_ADMIN) can invoke it.
        /// </param>
        /// <param name="showPermissions">Include the account user's permissions.</param>
        /// <param name="showProfile">Include the account user's profile.</param>
        /// <param name="showResourceProperties">Show resource properties</param>
        /// <param name="strategy">User type</param>
        /// <param name="existsUserId">Include Account User with not user informed.</param>
        /// <param name="invitationSent">Include Account User filter by status of invitation sent.</param>
        /// <param name="providedServices">Provided services</param>
        /// <param name="serviceUsersMustHaveDelegates">Service Users Must Have Delegates</param>
        /// <returns>Ok: accountusers found.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task<AccountUsersResponse> AdminListAccountUsersAsync(string accountId, int? page = default, int? pageSize = default, Status3? status = default, Membership? membership = default, string search = null, bool? includeGroups = default, bool? includeHiddenGroups = default, System.Collections.Generic.IEnumerable<string> userIds = null, System.Collections.Generic.IEnumerable<string> accountUserIds = null, bool? showPath = default, string email = null, string displayName = null, System.DateTimeOffset? createdStart = default, System.DateTimeOffset? createdEnd = default, System.DateTimeOffset? lastModifiedStart = default, System.DateTimeOffset? lastModifiedEnd = default, bool? includeInactiveUsers = default, System.Collections.Generic.IEnumerable<string> serviceTypes = null, string sourceLanguage = null, bool? free = default, System.Collections.Generic.IEnumerable<string> targetLanguages = null, int? top = default, int? skip = default, string sortField = null, string sortOrder = null, System.Collections.Generic.IEnumerable<string> sortDomains = null, string location = null, string ancestor = null, UserType? userType = default, string accessQuery = null, string folder = null, System.Collections.Generic.IEnumerable<string> groupIds = null, bool? showAnonymizedUsers = default, bool? showPermissions = default, bool? showProfile = default, bool? showResourceProperties = default, string strategy = null, bool? existsUserId = default, bool? invitationSent = default, System.Collections.Generic.IEnumerable<string> providedServices = null, bool? serviceUsersMustHaveDelegates = default, System.Threading.CancellationToken cancellationToken = default)
		{
			if (accountId == null)
				throw new System.ArgumentNullException("accountId");
	
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/admin/").Append(accountId).Append("/accountusers");
			var urlBuilder_parameters = new Dictionary<string, object>() {{"page", page}, {"pageSize", pageSize}, {"status", status}, {"membership", membership}, {"search", search}, {"includeGroups", includeGroups}, {"includeHiddenGroups", includeHiddenGroups}, {"userIds", userIds}, {"accountUserIds", accountUserIds}, {"showPath", showPath}, {"email", email}, {"displayName", displayName}, {"createdStart", createdStart}, {"createdEnd", createdEnd}, {"lastModifiedStart", lastModifiedStart}, {"lastModifiedEnd", lastModifiedEnd}, {"includeInactiveUsers", includeInactiveUsers}, {"serviceTypes", serviceTypes}, {"sourceLanguage", sourceLanguage}, {"free", free}, {"targetLanguages", targetLanguages}, {"top", top}, {"skip", skip}, {"sortField", sortField}, {"sortOrder", sortOrder}, {"sortDomains", sortDomains}, {"location", location}, {"ancestor", ancestor}, {"userType", userType}, {"accessQuery", accessQuery}, {"folder", folder}, {"groupIds", groupIds}, {"showAnonymizedUsers", showAnonymizedUsers}, {"showPermissions", showPermissions}, {"showProfile", showProfile}, {"showResourceProperties", showResourceProperties}, {"strategy", strategy}, {"existsUserId", existsUserId}, {"invitationSent", invitationSent}, {"providedServices", providedServices}, {"serviceUsersMustHaveDelegates", serviceUsersMustHaveDelegates}};
			var url_ = UrlBuilder.BuildWithParameters(urlBuilder_.ToString(), urlBuilder_parameters);

			var method_ = new System.Net.Http.HttpMethod("GET");

			using var response_ = await RestClient.SendRequestAsync(url_, method_, null, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<AccountUsersResponse>(stream_);
		}

		/// <param name="accountId">The account identifier.</param>
        /// <param name="accountUserId">The account user identifier that will be delete.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task AdminDeleteAccountUsersAsync(string accountId, string accountUserId, System.Threading.CancellationToken cancellationToken = default)
		{
			if (accountId == null)
				throw new System.ArgumentNullException("accountId");
	
			if (accountUserId == null)
				throw new System.ArgumentNullException("accountUserId");
	
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/admin/").Append(accountId).Append("/accountusers/").Append(accountUserId);

			var method_ = new System.Net.Http.HttpMethod("DELETE");

			using var response_ = await RestClient.SendRequestAsync(urlBuilder_.ToString(), method_, null, cancellationToken).ConfigureAwait(false);
		}

		/// <param name="accountUserId">accountUserId identifier.</param>
        /// <returns>Ok: accountuser profile updated.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task<AccountUserProfileResponse> UpdateAccountUserProfileAsync(string accountUserId, AccountUserProfileTo body = null, System.Threading.CancellationToken cancellationToken = default)
		{
			if (accountUserId == null)
				throw new System.ArgumentNullException("accountUserId");
	
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/accountusers/").Append(accountUserId).Append("/profile");

			var method_ = new System.Net.Http.HttpMethod("PUT");

			using var response_ = await RestClient.SendRequestAsync(urlBuilder_.ToString(), method_, body, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<AccountUserProfileResponse>(stream_);
		}

		/// <param name="applyToAllTenants">Apply to all tenants</param>
        /// <returns>Ok: accountuser preferences updated</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task<AccountUserPreferencesResponse> UpdateAccountUserPreferencesAsync(AccountUserPreferencesRequest body = null, bool? applyToAllTenants = default, System.Threading.CancellationToken cancellationToken = default)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/accountusers/me/preferences");
			var urlBuilder_parameters = new Dictionary<string, object>() {{"applyToAllTenants", applyToAllTenants}};
			var url_ = UrlBuilder.BuildWithParameters(urlBuilder_.ToString(), urlBuilder_parameters);

			var method_ = new System.Net.Http.HttpMethod("PUT");

			using var response_ = await RestClient.SendRequestAsync(url_, method_, body, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<AccountUserPreferencesResponse>(stream_);
		}

		/// <returns>Ok: accountuser updated.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task<AccountUserResponse> UpdateActiveAccountUserAsync(UpdateAccountUserRequest body = null, System.Threading.CancellationToken cancellationToken = default)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/accountusers/me");

			var method_ = new System.Net.Http.HttpMethod("PUT");

			using var response_ = await RestClient.SendRequestAsync(urlBuilder_.ToString(), method_, body, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<AccountUserResponse>(stream_);
		}

		/// <param name="includeGroups">Include the account user's groups</param>
        /// <returns>Ok: accountuser found.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task<AccountUserResponse> GetActiveAccountUserAsync(bool? includeGroups = default, System.Threading.CancellationToken cancellationToken = default)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/accountusers/me");
			var urlBuilder_parameters = new Dictionary<string, object>() {{"includeGroups", includeGroups}};
			var url_ = UrlBuilder.BuildWithParameters(urlBuilder_.ToString(), urlBuilder_parameters);

			var method_ = new System.Net.Http.HttpMethod("GET");

			using var response_ = await RestClient.SendRequestAsync(url_, method_, null, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<AccountUserResponse>(stream_);
		}

		/// <param name="accountUserId">ID of the account user</param>
        /// <param name="showPermissions">Include permissions</param>
        /// <param name="showPath">Include path</param>
        /// <param name="showProfile">Include profile</param>
        /// <param name="includeGroups">Include account user's groups</param>
        /// <param name="showResourceProperties">Show resource properties</param>
        /// <param name="showAnonymizedUsers">Indicates whether or not to show also the anonymized users. Only the users with the corresponding role (SYSTEM_ADMIN and ACCOUNT_ADMIN) can invoke it.
        /// </param>
        /// <returns>Ok: accountuser found.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task<AccountUserResponse> GetAccountUserAsync(string accountUserId, bool? showPermissions = default, bool? showPath = default, bool? showProfile = default, bool? includeGroups = default, bool? showResourceProperties = default, bool? showAnonymizedUsers = default, System.Threading.CancellationToken cancellationToken = default)
		{
			if (accountUserId == null)
				throw new System.ArgumentNullException("accountUserId");
	
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/accountusers/").Append(accountUserId);
			var urlBuilder_parameters = new Dictionary<string, object>() {{"showPermissions", showPermissions}, {"showPath", showPath}, {"showProfile", showProfile}, {"includeGroups", includeGroups}, {"showResourceProperties", showResourceProperties}, {"showAnonymizedUsers", showAnonymizedUsers}};
			var url_ = UrlBuilder.BuildWithParameters(urlBuilder_.ToString(), urlBuilder_parameters);

			var method_ = new System.Net.Http.HttpMethod("GET");

			using var response_ = await RestClient.SendRequestAsync(url_, method_, null, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<AccountUserResponse>(stream_);
		}

		/// <param name="accountUserId">ID of the accountuser.</param>
        /// <returns>Ok: nothing.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task<object> DeleteAccountUserAsync(string accountUserId, System.Threading.CancellationToken cancellationToken = default)
		{
			if (accountUserId == null)
				throw new System.ArgumentNullException("accountUserId");
	
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/accountusers/").Append(accountUserId);

			var method_ = new System.Net.Http.HttpMethod("DELETE");

			using var response_ = await RestClient.SendRequestAsync(urlBuilder_.ToString(), method_, null, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<object>(stream_);
		}

		/// <param name="accountUserId">ID of the account user</param>
        /// <returns>Ok: accountuser updated.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task<AccountUserResponse> UpdateAccountUserAsync(string accountUserId, UpdateAccountUserRequest body = null, System.Threading.CancellationToken cancellationToken = default)
		{
			if (accountUserId == null)
				throw new System.ArgumentNullException("accountUserId");
	
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/accountusers/").Append(accountUserId);

			var method_ = new System.Net.Http.HttpMethod("PUT");

			using var response_ = await RestClient.SendRequestAsync(urlBuilder_.ToString(), method_, body, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<AccountUserResponse>(stream_);
		}

		/// <param name="groupId">The group ID</param>
        /// <param name="status">Status</param>
        /// <param name="membership">The membership criteria.</param>
        /// <param name="search">Search</param>
        /// <param name="includeGroups">Include the account user's groups.</param>
        /// <param name="includeHiddenGroups">Include hidden groups.</param>
        /// <param name="includeInactiveUsers">Include <i>Inactive</i> profiles.</param>
        /// <param name="userIds">User identifiers.</param>
        /// <param name="accountUserIds">The account user identifiers.</param>
        /// <param name="serviceTypes">Services to filter by.</param>
        /// <param name="sourceLanguage">Source language.</param>
        /// <param name="free">User type is free.</param>
        /// <param name="targetLanguages">Target languages.</param>
        /// <param name="page">Specifies the current page number.</param>
        /// <param name="pageSize">Specifies the number of records to return per page.</param>
        /// <param name="top">Returns only the first n results (max 1000)</param>
        /// <param name="skip">Skips the first n results</param>
        /// <param name="sortField">Sorting Field</param>
        /// <param name="sortOrder">Sorting Order [Asc-Desc]</param>
        /// <param name="location">Location ID.</param>
        /// <param name="ancestor">Enterprise Domain</param>
        /// <param name="showPath">Include the account user's path.</param>
        /// <param name="showPermissions">Include the account user's permissions.</param>
        /// <param name="showProfile">Include the account user's profile.</param>
        /// <param name="createdStart">Filter account users for which items created date is between than createdStart and createdEnd.</param>
        /// <param name="createdEnd">Filter account users for which items created date is between than createdStart and createdEnd</param>
        /// <param name="lastModifiedStart">Filter account users by modified start date.</param>
        /// <param name="lastModifiedEnd">Filter account users by modified end date.</param>
        /// <param name="sortDomains">Sort result by enterprise domains name.</param>
        /// <param name="accessQuery">Access Glob Expression Query</param>
        /// <param name="displayName">The display name (username).</param>
        /// <param name="email">The email address.</param>
        /// <param name="folder">Folder field</param>
        /// <param name="groupIds">Group identifiers.</param>
        /// <param name="showAnonymizedUsers">Indicates whether or not to show also the anonymized users. Only the users with the corresponding role (SYSTEM_ADMIN and ACCOUNT_ADMIN) can invoke it.
        /// </param>
        /// <param name="showResourceProperties">Show resource properties</param>
        /// <param name="strategy">User type</param>
        /// <param name="userType">User type.</param>
        /// <param name="existsUserId">Include Account User with not user informed.</param>
        /// <param name="invitationSent">Include Account User filter by status of invitation sent.</param>
        /// <param name="providedServices">Provided services</param>
        /// <param name="serviceUsersMustHaveDelegates">Service Users Must Have Delegates</param>
        /// <returns>Ok: accountusers found.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task<AccountUsersResponse> GetAccountUsersFromGroupAsync(string groupId, Status4? status = default, Membership? membership = default, string search = null, bool? includeGroups = default, bool? includeHiddenGroups = default, bool? includeInactiveUsers = default, System.Collections.Generic.IEnumerable<string> userIds = null, System.Collections.Generic.IEnumerable<string> accountUserIds = null, System.Collections.Generic.IEnumerable<string> serviceTypes = null, string sourceLanguage = null, bool? free = default, System.Collections.Generic.IEnumerable<string> targetLanguages = null, int? page = default, int? pageSize = default, int? top = default, int? skip = default, string sortField = null, string sortOrder = null, string location = null, string ancestor = null, bool? showPath = default, bool? showPermissions = default, bool? showProfile = default, System.DateTimeOffset? createdStart = default, System.DateTimeOffset? createdEnd = default, System.DateTimeOffset? lastModifiedStart = default, System.DateTimeOffset? lastModifiedEnd = default, System.Collections.Generic.IEnumerable<string> sortDomains = null, string accessQuery = null, string displayName = null, string email = null, string folder = null, System.Collections.Generic.IEnumerable<string> groupIds = null, bool? showAnonymizedUsers = default, bool? showResourceProperties = default, string strategy = null, UserType? userType = default, bool? existsUserId = default, bool? invitationSent = default, System.Collections.Generic.IEnumerable<string> providedServices = null, bool? serviceUsersMustHaveDelegates = default, System.Threading.CancellationToken cancellationToken = default)
		{
			if (groupId == null)
				throw new System.ArgumentNullException("groupId");
	
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/accountusers/group/").Append(groupId);
			var urlBuilder_parameters = new Dictionary<string, object>() {{"status", status}, {"membership", membership}, {"search", search}, {"includeGroups", includeGroups}, {"includeHiddenGroups", includeHiddenGroups}, {"includeInactiveUsers", includeInactiveUsers}, {"userIds", userIds}, {"accountUserIds", accountUserIds}, {"serviceTypes", serviceTypes}, {"sourceLanguage", sourceLanguage}, {"free", free}, {"targetLanguages", targetLanguages}, {"page", page}, {"pageSize", pageSize}, {"top", top}, {"skip", skip}, {"sortField", sortField}, {"sortOrder", sortOrder}, {"location", location}, {"ancestor", ancestor}, {"showPath", showPath}, {"showPermissions", showPermissions}, {"showProfile", showProfile}, {"createdStart", createdStart}, {"createdEnd", createdEnd}, {"lastModifiedStart", lastModifiedStart}, {"lastModifiedEnd", lastModifiedEnd}, {"sortDomains", sortDomains}, {"accessQuery", accessQuery}, {"displayName", displayName}, {"email", email}, {"folder", folder}, {"groupIds", groupIds}, {"showAnonymizedUsers", showAnonymizedUsers}, {"showResourceProperties", showResourceProperties}, {"strategy", strategy}, {"userType", userType}, {"existsUserId", existsUserId}, {"invitationSent", invitationSent}, {"providedServices", providedServices}, {"serviceUsersMustHaveDelegates", serviceUsersMustHaveDelegates}};
			var url_ = UrlBuilder.BuildWithParameters(urlBuilder_.ToString(), urlBuilder_parameters);

			var method_ = new System.Net.Http.HttpMethod("GET");

			using var response_ = await RestClient.SendRequestAsync(url_, method_, null, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<AccountUsersResponse>(stream_);
		}

		/// <returns>Ok: domain names retrieved.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task<Response4> GetAccountUserDomainsAsync(System.Threading.CancellationToken cancellationToken = default)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/accountusers/domains");

			var method_ = new System.Net.Http.HttpMethod("GET");

			using var response_ = await RestClient.SendRequestAsync(urlBuilder_.ToString(), method_, null, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<Response4>(stream_);
		}

		/// <param name="oosAccountId">OOS AccountId Id</param>
        /// <param name="garletorId">Id</param>
        /// <param name="userId">User Id</param>
        /// <returns>Ok: Membership Found</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task<GenericResponse> CheckMembershipAsync(string oosAccountId = null, string garletorId = null, string userId = null, System.Threading.CancellationToken cancellationToken = default)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/membership");
			var urlBuilder_parameters = new Dictionary<string, object>() {{"oosAccountId", oosAccountId}, {"garletorId", garletorId}, {"userId", userId}};
			var url_ = UrlBuilder.BuildWithParameters(urlBuilder_.ToString(), urlBuilder_parameters);

			var method_ = new System.Net.Http.HttpMethod("GET");

			using var response_ = await RestClient.SendRequestAsync(url_, method_, null, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<GenericResponse>(stream_);
		}

		/// <returns>Ok: a <b>EnterpriseDomain</b>.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		/// <remarks>Create a Enterprise Domain.</remarks>
		public async System.Threading.Tasks.Task<EnterpriseDomainResponse> CreateEnterpriseDomainAsync(EnterpriseDomainRequest body = null, System.Threading.CancellationToken cancellationToken = default)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/enterprisedomains");

			var method_ = new System.Net.Http.HttpMethod("POST");

			using var response_ = await RestClient.SendRequestAsync(urlBuilder_.ToString(), method_, body, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<EnterpriseDomainResponse>(stream_);
		}

		/// <param name="connectionId">The directory connection ID</param>
        /// <returns>Ok: success on get enterprise domains.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task<EnterpriseDomainsResponse> GetEnterpriseDomainsAsync(string connectionId = null, System.Threading.CancellationToken cancellationToken = default)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/enterprisedomains");
			var urlBuilder_parameters = new Dictionary<string, object>() {{"connectionId", connectionId}};
			var url_ = UrlBuilder.BuildWithParameters(urlBuilder_.ToString(), urlBuilder_parameters);

			var method_ = new System.Net.Http.HttpMethod("GET");

			using var response_ = await RestClient.SendRequestAsync(url_, method_, null, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<EnterpriseDomainsResponse>(stream_);
		}

		/// <param name="enterpriseDomainId">Enterprise Domain id param</param>
        /// <returns>Ok: success on delete.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		/// <remarks>Delete a <b>Enterprise Domain</b>.</remarks>
		public async System.Threading.Tasks.Task<object> DeleteEnterpriseDomainAsync(string enterpriseDomainId, System.Threading.CancellationToken cancellationToken = default)
		{
			if (enterpriseDomainId == null)
				throw new System.ArgumentNullException("enterpriseDomainId");
	
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/enterprisedomains/").Append(enterpriseDomainId);

			var method_ = new System.Net.Http.HttpMethod("DELETE");

			using var response_ = await RestClient.SendRequestAsync(urlBuilder_.ToString(), method_, null, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<object>(stream_);
		}

		/// <param name="enterpriseDomainId">Enterprise Domain Id</param>
        /// <returns>OK: a <b>EnterpriseDomain</b>.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		/// <remarks>Update <b>Enterprise Domain</b>.</remarks>
		public async System.Threading.Tasks.Task<EnterpriseDomainResponse> PutEnterprisedomainsEnterpriseDomainIdAsync(string enterpriseDomainId, EnterpriseDomainRequest body = null, System.Threading.CancellationToken cancellationToken = default)
		{
			if (enterpriseDomainId == null)
				throw new System.ArgumentNullException("enterpriseDomainId");
	
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/enterprisedomains/").Append(enterpriseDomainId);

			var method_ = new System.Net.Http.HttpMethod("PUT");

			using var response_ = await RestClient.SendRequestAsync(urlBuilder_.ToString(), method_, body, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<EnterpriseDomainResponse>(stream_);
		}

		/// <param name="accountId">Account id param </param>
        /// <returns>Ok: a <b>Enterprise DomainMapping</b>.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		/// <remarks>Get all <b>EnterpriseDomainMappings</b>.</remarks>
		public async System.Threading.Tasks.Task<EnterpriseDomainMappingsResponse> GetEnterpriseDomainMappingsAsync(string accountId = null, System.Threading.CancellationToken cancellationToken = default)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/enterprisedomains/mappings");
			var urlBuilder_parameters = new Dictionary<string, object>() {{"accountId", accountId}};
			var url_ = UrlBuilder.BuildWithParameters(urlBuilder_.ToString(), urlBuilder_parameters);

			var method_ = new System.Net.Http.HttpMethod("GET");

			using var response_ = await RestClient.SendRequestAsync(url_, method_, null, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<EnterpriseDomainMappingsResponse>(stream_);
		}

		/// <returns>Ok: a <b>Enterprise DomainMapping</b>.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		/// <remarks>Create <b>Enterprise DomainMapping</b>.</remarks>
		public async System.Threading.Tasks.Task<EnterpriseDomainMappingResponse> CreateEnterpriseDomainMappingAsync(EnterpriseDomainMappingRequest body = null, System.Threading.CancellationToken cancellationToken = default)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/enterprisedomains/mappings");

			var method_ = new System.Net.Http.HttpMethod("POST");

			using var response_ = await RestClient.SendRequestAsync(urlBuilder_.ToString(), method_, body, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<EnterpriseDomainMappingResponse>(stream_);
		}

		/// <param name="mappingId">ID of the domain mapping param </param>
        /// <returns>Ok: success on delete.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		/// <remarks>Delete <b>Enterprise DomainMapping</b> by id.</remarks>
		public async System.Threading.Tasks.Task<object> DeleteEnterpriseDomainMappingAsync(string mappingId, System.Threading.CancellationToken cancellationToken = default)
		{
			if (mappingId == null)
				throw new System.ArgumentNullException("mappingId");
	
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/enterprisedomains/mappings/").Append(mappingId);

			var method_ = new System.Net.Http.HttpMethod("DELETE");

			using var response_ = await RestClient.SendRequestAsync(urlBuilder_.ToString(), method_, null, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<object>(stream_);
		}

		/// <param name="mappingId">ID of the domain mapping param</param>
        /// <returns>Ok: a <b>DomainMapping</b></returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		/// <remarks>Update <b>Enterprise DomainMapping</b>.</remarks>
		public async System.Threading.Tasks.Task<EnterpriseDomainMappingResponse> PutEnterprisedomainsMappingsMappingIdAsync(string mappingId, EnterpriseDomainMappingRequest body = null, System.Threading.CancellationToken cancellationToken = default)
		{
			if (mappingId == null)
				throw new System.ArgumentNullException("mappingId");
	
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/enterprisedomains/mappings/").Append(mappingId);

			var method_ = new System.Net.Http.HttpMethod("PUT");

			using var response_ = await RestClient.SendRequestAsync(urlBuilder_.ToString(), method_, body, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<EnterpriseDomainMappingResponse>(stream_);
		}

		/// <param name="email">User's email</param>
        /// <returns>The user has enterprise email</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		/// <remarks>Check if the user has enterprise email.</remarks>
		public async System.Threading.Tasks.Task<VerifyEnterpriseEmailResponse> VerifyUserHasEnterpriseEmailAsync(string email = null, System.Threading.CancellationToken cancellationToken = default)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/enterprisedomains/verify-enterprise-email");
			var urlBuilder_parameters = new Dictionary<string, object>() {{"email", email}};
			var url_ = UrlBuilder.BuildWithParameters(urlBuilder_.ToString(), urlBuilder_parameters);

			var method_ = new System.Net.Http.HttpMethod("GET");

			using var response_ = await RestClient.SendRequestAsync(url_, method_, null, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<VerifyEnterpriseEmailResponse>(stream_);
		}

		/// <param name="token">The token informed by email link.</param>
        /// <returns>Ok: invitation found.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task<InvitationResponse> GetInvitationByTokenAsync(string token, System.Threading.CancellationToken cancellationToken = default)
		{
			if (token == null)
				throw new System.ArgumentNullException("token");
	
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/invitations/token/").Append(token);

			var method_ = new System.Net.Http.HttpMethod("GET");

			using var response_ = await RestClient.SendRequestAsync(urlBuilder_.ToString(), method_, null, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<InvitationResponse>(stream_);
		}

		public async System.Threading.Tasks.Task<AccountUserResponse> GETAdminAccountUserByIdAsync(string accountUserId, bool? showPath = default, bool? showPermissions = default, bool? showProfile = default, bool? includeGroups = default, bool? showResourceProperties = default, bool? showAnonymizedUsers = default, System.Threading.CancellationToken cancellationToken = default)
		{
			if (accountUserId == null)
				throw new System.ArgumentNullException("accountUserId");
	
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/admin/accountusers/").Append(accountUserId);
			var urlBuilder_parameters = new Dictionary<string, object>() {{"showPath", showPath}, {"showPermissions", showPermissions}, {"showProfile", showProfile}, {"includeGroups", includeGroups}, {"showResourceProperties", showResourceProperties}, {"showAnonymizedUsers", showAnonymizedUsers}};
			var url_ = UrlBuilder.BuildWithParameters(urlBuilder_.ToString(), urlBuilder_parameters);

			var method_ = new System.Net.Http.HttpMethod("GET");

			using var response_ = await RestClient.SendRequestAsync(url_, method_, null, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<AccountUserResponse>(stream_);
		}

		/// <param name="syncWithOos">Same parameter from legacy getAccount method on accounts microservice.</param>
        /// <returns>Accounts of user.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task<UseraccountOutput> ListUserAccountsAsync(bool? syncWithOos = default, System.Threading.CancellationToken cancellationToken = default)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/accountusers/accounts");
			var urlBuilder_parameters = new Dictionary<string, object>() {{"syncWithOos", syncWithOos}};
			var url_ = UrlBuilder.BuildWithParameters(urlBuilder_.ToString(), urlBuilder_parameters);

			var method_ = new System.Net.Http.HttpMethod("GET");

			using var response_ = await RestClient.SendRequestAsync(url_, method_, null, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<UseraccountOutput>(stream_);
		}

		/// <param name="accountId">Account id param.</param>
        /// <param name="userId">The user id param.</param>
        /// <returns>Ok: accountusers ids found.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task<Response5> ListAccountUsersIdsInternalAsync(string accountId = null, string userId = null, System.Threading.CancellationToken cancellationToken = default)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/internal/accountusers");
			var urlBuilder_parameters = new Dictionary<string, object>() {{"accountId", accountId}, {"userId", userId}};
			var url_ = UrlBuilder.BuildWithParameters(urlBuilder_.ToString(), urlBuilder_parameters);

			var method_ = new System.Net.Http.HttpMethod("GET");

			using var response_ = await RestClient.SendRequestAsync(url_, method_, null, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<Response5>(stream_);
		}

		/// <param name="userId">The user ID</param>
        /// <returns>Accounts of user.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task<UseraccountOutput> ListUserAccountsInternalAsync(string userId = null, System.Threading.CancellationToken cancellationToken = default)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/internal/accountusers/accounts");
			var urlBuilder_parameters = new Dictionary<string, object>() {{"userId", userId}};
			var url_ = UrlBuilder.BuildWithParameters(urlBuilder_.ToString(), urlBuilder_parameters);

			var method_ = new System.Net.Http.HttpMethod("GET");

			using var response_ = await RestClient.SendRequestAsync(url_, method_, null, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<UseraccountOutput>(stream_);
		}

		/// <returns>Ok: accountuser created.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task<AccountUserResponse> CreateInternalAccountUserActiveAsync(AccountuserInputWithIds body = null, System.Threading.CancellationToken cancellationToken = default)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/internal/accountusers/active");

			var method_ = new System.Net.Http.HttpMethod("POST");

			using var response_ = await RestClient.SendRequestAsync(urlBuilder_.ToString(), method_, body, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<AccountUserResponse>(stream_);
		}

		/// <returns>Ok: accountUserCreated</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task<AccountUserResponse> CreateAccountUserGarletorProvisionedAsync(AccountuserInputWithIds body = null, System.Threading.CancellationToken cancellationToken = default)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/internal/accountusers/garletor-provisioned");

			var method_ = new System.Net.Http.HttpMethod("POST");

			using var response_ = await RestClient.SendRequestAsync(urlBuilder_.ToString(), method_, body, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<AccountUserResponse>(stream_);
		}

		/// <returns>Ok: domains deleted.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task<Response6> DelateAccountUserDomainsInternalAsync(FindDomainsRequest body = null, System.Threading.CancellationToken cancellationToken = default)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/internal/domains");

			var method_ = new System.Net.Http.HttpMethod("DELETE");

			using var response_ = await RestClient.SendRequestAsync(urlBuilder_.ToString(), method_, body, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<Response6>(stream_);
		}

		/// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task UpdateOosAccountIdAsync(UpdateAccountuserOosAccountIdRequest body = null, System.Threading.CancellationToken cancellationToken = default)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/internal/update");

			var method_ = new System.Net.Http.HttpMethod("PUT");

			using var response_ = await RestClient.SendRequestAsync(urlBuilder_.ToString(), method_, body, cancellationToken).ConfigureAwait(false);
		}

		/// <param name="accountUserId">ID of the account user</param>
        /// <returns>Ok: accountuser found.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task<AccountUserResponse> GetAccountUserInternalAsync(string accountUserId, System.Threading.CancellationToken cancellationToken = default)
		{
			if (accountUserId == null)
				throw new System.ArgumentNullException("accountUserId");
	
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/internal/accountusers/").Append(accountUserId);

			var method_ = new System.Net.Http.HttpMethod("GET");

			using var response_ = await RestClient.SendRequestAsync(urlBuilder_.ToString(), method_, null, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<AccountUserResponse>(stream_);
		}

		/// <param name="accountUserId">ID of the account user</param>
        /// <returns>Invitation retrieved.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task<InvitationResponse> GetInvitationByAccountUserIdAsync(string accountUserId, System.Threading.CancellationToken cancellationToken = default)
		{
			if (accountUserId == null)
				throw new System.ArgumentNullException("accountUserId");
	
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/invitations/accountuser/").Append(accountUserId);

			var method_ = new System.Net.Http.HttpMethod("GET");

			using var response_ = await RestClient.SendRequestAsync(urlBuilder_.ToString(), method_, null, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<InvitationResponse>(stream_);
		}

		/// <param name="accountId">The account identifier.</param>
        /// <param name="accountUserId">The account user identifier.</param>
        /// <param name="status">The invitation status.</param>
        /// <param name="page">Specifies the current page number.</param>
        /// <param name="pageSize">Specifies the number of records to return per page.</param>
        /// <param name="location">Location ID.</param>
        /// <returns>Ok: invitation found.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		/// <remarks>Get all <b>Accounts Invitations</b> by query using paginate mechanism if desire.</remarks>
		public async System.Threading.Tasks.Task<Response7> AdminListInvitationsAsync(string accountId, string accountUserId = null, Status? status = default, int? page = default, int? pageSize = default, string location = null, System.Threading.CancellationToken cancellationToken = default)
		{
			if (accountId == null)
				throw new System.ArgumentNullException("accountId");
	
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/admin/").Append(accountId).Append("/invitations");
			var urlBuilder_parameters = new Dictionary<string, object>() {{"accountUserId", accountUserId}, {"status", status}, {"page", page}, {"pageSize", pageSize}, {"location", location}};
			var url_ = UrlBuilder.BuildWithParameters(urlBuilder_.ToString(), urlBuilder_parameters);

			var method_ = new System.Net.Http.HttpMethod("GET");

			using var response_ = await RestClient.SendRequestAsync(url_, method_, null, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<Response7>(stream_);
		}

		/// <param name="top">Returns only the first n results (max 1000)</param>
        /// <param name="skip">Skips the first n results</param>
        /// <returns>Ok: update connectionId response.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task<UpdateConnectionIdResponse> PutAccountsConnectionIdAsync(UpdateConnectionIdRequest body = null, int? top = default, int? skip = default, System.Threading.CancellationToken cancellationToken = default)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/admin/memberships/connection-id");
			var urlBuilder_parameters = new Dictionary<string, object>() {{"top", top}, {"skip", skip}};
			var url_ = UrlBuilder.BuildWithParameters(urlBuilder_.ToString(), urlBuilder_parameters);

			var method_ = new System.Net.Http.HttpMethod("PUT");

			using var response_ = await RestClient.SendRequestAsync(url_, method_, body, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<UpdateConnectionIdResponse>(stream_);
		}

		/// <param name="accountUserId">The account user identifier.</param>
        /// <returns>Ok: confirmation retrieved.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task<ConfirmationOutput> GetConfirmationsAccountuserAccountUserIdAsync(string accountUserId, System.Threading.CancellationToken cancellationToken = default)
		{
			if (accountUserId == null)
				throw new System.ArgumentNullException("accountUserId");
	
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/confirmations/accountuser/").Append(accountUserId);

			var method_ = new System.Net.Http.HttpMethod("GET");

			using var response_ = await RestClient.SendRequestAsync(urlBuilder_.ToString(), method_, null, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<ConfirmationOutput>(stream_);
		}

		/// <returns>Ok: account users found.</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
		public async System.Threading.Tasks.Task<AccountUsersResponse> PostListAccountusersAsync(ListAccountUsersRequest body = null, System.Threading.CancellationToken cancellationToken = default)
		{
			var urlBuilder_ = new System.Text.StringBuilder();
			urlBuilder_.Append((BaseUrl != null ? BaseUrl.TrimEnd('/') : "")).Append("/list/accountusers");

			var method_ = new System.Net.Http.HttpMethod("POST");

			using var response_ = await RestClient.SendRequestAsync(urlBuilder_.ToString(), method_, body, cancellationToken).ConfigureAwait(false);
			using var stream_ = await response_.Content.ReadAsStreamAsync().ConfigureAwait(false);
			return JsonConvertHelper.TryDeserializeObjectStream<AccountUsersResponse>(stream_);
		}

	}

}
