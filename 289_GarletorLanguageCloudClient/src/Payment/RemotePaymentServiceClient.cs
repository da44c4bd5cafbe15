/*
 * Exposes payment-service operations on wallets, payment attempts, refunds, subscription payments
 * and project payments as blocking calls on the shared API client base. A method fills the path
 * placeholders from a dictionary of its id arguments through ReplaceUrlParameters. For GET
 * searches, it passes the request object through SerializeParameter and AppendToUrl adds that
 * result to the route. The request then goes through SendRequest, a non-success status is handed
 * to HandleError, and the body is read synchronously. Deserialization skips JSON nulls and default
 * values.
 */
using System.Collections.Generic;
using System.Net.Http;
using Newtonsoft.Json;

using Garletor.LanguageCloud.Common;
using Garletor.LanguageCloud.Contracts.Payment.To;
using Garletor.LanguageCloud.Contracts.Web.To;

namespace Garletor.LanguageCloud.Client.Payment
{
	public class RemotePaymentServiceClient : AbstractApiClient
	{
		public RemotePaymentServiceClient()
		{
		}

		public RemotePaymentServiceClient(ApiContext context)
		{
			base.Context = context;
		}

		/// <summary>
		/// Reads a project's payment with a GET and returns it as a single
		/// ViewPaymentAttemptResponse.
		/// </summary>
		public virtual ViewPaymentAttemptResponse GetProjectPayment(string projectId)
		{
			string str = "gw-payment-web/project/{projectId}/payment";
			Dictionary<string, object> dictionaries = new Dictionary<string, object>()
			{
				{ "projectId", projectId }
			};
			str = base.ReplaceUrlParameters(str, dictionaries);
			HttpResponseMessage httpResponseMessage = base.SendRequest(str, HttpMethod.Get, null, null, true);
			if (!httpResponseMessage.IsSuccessStatusCode)
			{
				// Execution continues after this call, so if HandleError returns, the error body
				// is still deserialized into the response type.
				base.HandleError(httpResponseMessage);
			}
			string responseContent = httpResponseMessage.Content.ReadAsStringAsync().Result;
			// With both Ignore options, a JSON null or a JSON value equal to the member's default
			// is not assigned, so initialized members of the response keep their values.
			JsonSerializerSettings jsonSerializerSetting = new JsonSerializerSettings()
			{
				DefaultValueHandling = DefaultValueHandling.Ignore,
				NullValueHandling = NullValueHandling.Ignore
			};
			return JsonConvert.DeserializeObject<ViewPaymentAttemptResponse>(responseContent, jsonSerializerSetting);
		}

		/// <summary>
		/// Posts with a null body to the same route that ViewWallet reads with GET, so only the
		/// HTTP method tells creating a profile wallet apart from viewing it.
		/// </summary>
		public virtual ViewWalletResponse CreateWallet(string profileId)
		{
			string str = "gw-payment-web/profiles/{profileId}/wallet";
			Dictionary<string, object> dictionaries = new Dictionary<string, object>()
			{
				{ "profileId", profileId }
			};
			str = base.ReplaceUrlParameters(str, dictionaries);
			HttpResponseMessage httpResponseMessage = base.SendRequest(str, HttpMethod.Post, null, null, true);
			if (!httpResponseMessage.IsSuccessStatusCode)
			{
				base.HandleError(httpResponseMessage);
			}
			string responseContent = httpResponseMessage.Content.ReadAsStringAsync().Result;
			JsonSerializerSettings jsonSerializerSetting = new JsonSerializerSettings()
			{
				DefaultValueHandling = DefaultValueHandling.Ignore,
				NullValueHandling = NullValueHandling.Ignore
			};
			return JsonConvert.DeserializeObject<ViewWalletResponse>(responseContent, jsonSerializerSetting);
		}

		/// <summary>
		/// Creates an account wallet under accounts/{accountId}/wallet, but ViewAccountWallet reads
		/// from admin/account/{accountId}/wallet, so the create and view routes for account wallets
		/// are not the same path.
		/// </summary>
		public virtual ViewWalletResponse CreateAccountWallet(string accountId)
		{
			string str = "gw-payment-web/accounts/{accountId}/wallet";
			Dictionary<string, object> dictionaries = new Dictionary<string, object>()
			{
				{ "accountId", accountId }
			};
			str = base.ReplaceUrlParameters(str, dictionaries);
			HttpResponseMessage httpResponseMessage = base.SendRequest(str, HttpMethod.Post, null, null, true);
			if (!httpResponseMessage.IsSuccessStatusCode)
			{
				base.HandleError(httpResponseMessage);
			}
			string responseContent = httpResponseMessage.Content.ReadAsStringAsync().Result;
			JsonSerializerSettings jsonSerializerSetting = new JsonSerializerSettings()
			{
				DefaultValueHandling = DefaultValueHandling.Ignore,
				NullValueHandling = NullValueHandling.Ignore
			};
			return JsonConvert.DeserializeObject<ViewWalletResponse>(responseContent, jsonSerializerSetting);
		}

		/// <summary>
		/// The route has no placeholders; everything that identifies the refund travels in the
		/// PaymentRefundRequest body, and the reply is a single payment attempt.
		/// </summary>
		public virtual ViewPaymentAttemptResponse Refund(PaymentRefundRequest request)
		{
			string str = "gw-payment-web/refund";
			HttpResponseMessage httpResponseMessage = base.SendRequest(str, HttpMethod.Post, request, null, true);
			if (!httpResponseMessage.IsSuccessStatusCode)
			{
				base.HandleError(httpResponseMessage);
			}
			string responseContent = httpResponseMessage.Content.ReadAsStringAsync().Result;
			JsonSerializerSettings jsonSerializerSetting = new JsonSerializerSettings()
			{
				DefaultValueHandling = DefaultValueHandling.Ignore,
				NullValueHandling = NullValueHandling.Ignore
			};
			return JsonConvert.DeserializeObject<ViewPaymentAttemptResponse>(responseContent, jsonSerializerSetting);
		}

		/// <summary>
		/// The profile id goes in the path and the PaymentAttemptRequest goes in the POST body, so
		/// the same profile id is needed whatever the request object holds.
		/// </summary>
		public virtual ViewPaymentAttemptResponse AddPaymentAttempt(string profileId, PaymentAttemptRequest request)
		{
			string str = "gw-payment-web/profiles/{profileId}/payment-attempt";
			Dictionary<string, object> dictionaries = new Dictionary<string, object>()
			{
				{ "profileId", profileId }
			};
			str = base.ReplaceUrlParameters(str, dictionaries);
			HttpResponseMessage httpResponseMessage = base.SendRequest(str, HttpMethod.Post, request, null, true);
			if (!httpResponseMessage.IsSuccessStatusCode)
			{
				base.HandleError(httpResponseMessage);
			}
			string responseContent = httpResponseMessage.Content.ReadAsStringAsync().Result;
			JsonSerializerSettings jsonSerializerSetting = new JsonSerializerSettings()
			{
				DefaultValueHandling = DefaultValueHandling.Ignore,
				NullValueHandling = NullValueHandling.Ignore
			};
			return JsonConvert.DeserializeObject<ViewPaymentAttemptResponse>(responseContent, jsonSerializerSetting);
		}

		/// <summary>
		/// GET on the route that CreateWallet posts to; the reply is read as a ViewWalletResponse.
		/// </summary>
		public virtual ViewWalletResponse ViewWallet(string profileId)
		{
			string str = "gw-payment-web/profiles/{profileId}/wallet";
			Dictionary<string, object> dictionaries = new Dictionary<string, object>()
			{
				{ "profileId", profileId }
			};
			str = base.ReplaceUrlParameters(str, dictionaries);
			HttpResponseMessage httpResponseMessage = base.SendRequest(str, HttpMethod.Get, null, null, true);
			if (!httpResponseMessage.IsSuccessStatusCode)
			{
				base.HandleError(httpResponseMessage);
			}
			string responseContent = httpResponseMessage.Content.ReadAsStringAsync().Result;
			JsonSerializerSettings jsonSerializerSetting = new JsonSerializerSettings()
			{
				DefaultValueHandling = DefaultValueHandling.Ignore,
				NullValueHandling = NullValueHandling.Ignore
			};
			return JsonConvert.DeserializeObject<ViewWalletResponse>(responseContent, jsonSerializerSetting);
		}

		/// <summary>
		/// Reads from the admin/account/ route, which is singular and under admin, unlike the
		/// accounts/ route used by CreateAccountWallet and CreditWalletToZero.
		/// </summary>
		public virtual ViewWalletResponse ViewAccountWallet(string accountId)
		{
			string str = "gw-payment-web/admin/account/{accountId}/wallet";
			Dictionary<string, object> dictionaries = new Dictionary<string, object>()
			{
				{ "accountId", accountId }
			};
			str = base.ReplaceUrlParameters(str, dictionaries);
			HttpResponseMessage httpResponseMessage = base.SendRequest(str, HttpMethod.Get, null, null, true);
			if (!httpResponseMessage.IsSuccessStatusCode)
			{
				base.HandleError(httpResponseMessage);
			}
			string responseContent = httpResponseMessage.Content.ReadAsStringAsync().Result;
			JsonSerializerSettings jsonSerializerSetting = new JsonSerializerSettings()
			{
				DefaultValueHandling = DefaultValueHandling.Ignore,
				NullValueHandling = NullValueHandling.Ignore
			};
			return JsonConvert.DeserializeObject<ViewWalletResponse>(responseContent, jsonSerializerSetting);
		}

		/// <summary>
		/// Despite its name, this reads the profile's payments route and returns a
		/// ViewPaymentAttemptsResponse with the search results.
		/// </summary>
		public virtual ViewPaymentAttemptsResponse GetTranslationProjects(string profileId, SearchPaginatedPaymentsRequest requestForm)
		{
			string str = "gw-payment-web/profiles/{profileId}/payments";
			Dictionary<string, object> dictionaries = new Dictionary<string, object>()
			{
				{ "profileId", profileId }
			};
			str = base.ReplaceUrlParameters(str, dictionaries);
			// Runs after the placeholder is filled, so the search form from SerializeParameter is
			// added to a route that already holds the profile id.
			str = base.AppendToUrl(str, base.SerializeParameter(requestForm));
			HttpResponseMessage httpResponseMessage = base.SendRequest(str, HttpMethod.Get, null, null, true);
			if (!httpResponseMessage.IsSuccessStatusCode)
			{
				base.HandleError(httpResponseMessage);
			}
			string responseContent = httpResponseMessage.Content.ReadAsStringAsync().Result;
			JsonSerializerSettings jsonSerializerSetting = new JsonSerializerSettings()
			{
				DefaultValueHandling = DefaultValueHandling.Ignore,
				NullValueHandling = NullValueHandling.Ignore
			};
			return JsonConvert.DeserializeObject<ViewPaymentAttemptsResponse>(responseContent, jsonSerializerSetting);
		}

		/// <summary>
		/// One dictionary fills both placeholders, accountId and projectId, in a single
		/// ReplaceUrlParameters call; the CreateRecurrentPaymentRequest is sent as the POST body.
		/// </summary>
		public virtual GenericResponse PayHTOrder(string accountId, string projectId, CreateRecurrentPaymentRequest createReccurentPaymentRequest)
		{
			string str = "gw-payment-web/accounts/{accountId}/projects/{projectId}/payHTOrder";
			Dictionary<string, object> dictionaries = new Dictionary<string, object>()
			{
				{ "accountId", accountId },
				{ "projectId", projectId }
			};
			str = base.ReplaceUrlParameters(str, dictionaries);
			HttpResponseMessage httpResponseMessage = base.SendRequest(str, HttpMethod.Post, createReccurentPaymentRequest, null, true);
			if (!httpResponseMessage.IsSuccessStatusCode)
			{
				base.HandleError(httpResponseMessage);
			}
			string responseContent = httpResponseMessage.Content.ReadAsStringAsync().Result;
			JsonSerializerSettings jsonSerializerSetting = new JsonSerializerSettings()
			{
				DefaultValueHandling = DefaultValueHandling.Ignore,
				NullValueHandling = NullValueHandling.Ignore
			};
			return JsonConvert.DeserializeObject<GenericResponse>(responseContent, jsonSerializerSetting);
		}

		/// <summary>
		/// Sends the SubscriptionPaymentRequest as a PUT body to the route that
		/// GetSubscriptionPayment reads with GET, where the same request type goes into the URL
		/// instead.
		/// </summary>
		public virtual GenericResponse MakeSubscriptionPayment(SubscriptionPaymentRequest subscriptionRequest)
		{
			string str = "gw-payment-web/subscriptions/payments";
			HttpResponseMessage httpResponseMessage = base.SendRequest(str, HttpMethod.Put, subscriptionRequest, null, true);
			if (!httpResponseMessage.IsSuccessStatusCode)
			{
				base.HandleError(httpResponseMessage);
			}
			string responseContent = httpResponseMessage.Content.ReadAsStringAsync().Result;
			JsonSerializerSettings jsonSerializerSetting = new JsonSerializerSettings()
			{
				DefaultValueHandling = DefaultValueHandling.Ignore,
				NullValueHandling = NullValueHandling.Ignore
			};
			return JsonConvert.DeserializeObject<GenericResponse>(responseContent, jsonSerializerSetting);
		}

		/// <summary>
		/// PUT with no body; the payment attempt id in the path is the only input the request
		/// carries.
		/// </summary>
		public virtual GenericResponse CancelSubscriptionPayment(string paymentAttemptId)
		{
			string str = "gw-payment-web/subscriptions/payments/{paymentAttemptId}/cancel";
			Dictionary<string, object> dictionaries = new Dictionary<string, object>()
			{
				{ "paymentAttemptId", paymentAttemptId }
			};
			str = base.ReplaceUrlParameters(str, dictionaries);
			HttpResponseMessage httpResponseMessage = base.SendRequest(str, HttpMethod.Put, null, null, true);
			if (!httpResponseMessage.IsSuccessStatusCode)
			{
				base.HandleError(httpResponseMessage);
			}
			string responseContent = httpResponseMessage.Content.ReadAsStringAsync().Result;
			JsonSerializerSettings jsonSerializerSetting = new JsonSerializerSettings()
			{
				DefaultValueHandling = DefaultValueHandling.Ignore,
				NullValueHandling = NullValueHandling.Ignore
			};
			return JsonConvert.DeserializeObject<GenericResponse>(responseContent, jsonSerializerSetting);
		}

		/// <summary>
		/// Reuses the SubscriptionPaymentRequest of MakeSubscriptionPayment, but as URL parameters
		/// built by SerializeParameter, because this GET sends no body.
		/// </summary>
		public virtual ViewPaymentAttemptResponse GetSubscriptionPayment(SubscriptionPaymentRequest subscriptionRequest)
		{
			string str = "gw-payment-web/subscriptions/payments";
			str = base.AppendToUrl(str, base.SerializeParameter(subscriptionRequest));
			HttpResponseMessage httpResponseMessage = base.SendRequest(str, HttpMethod.Get, null, null, true);
			if (!httpResponseMessage.IsSuccessStatusCode)
			{
				base.HandleError(httpResponseMessage);
			}
			string responseContent = httpResponseMessage.Content.ReadAsStringAsync().Result;
			JsonSerializerSettings jsonSerializerSetting = new JsonSerializerSettings()
			{
				DefaultValueHandling = DefaultValueHandling.Ignore,
				NullValueHandling = NullValueHandling.Ignore
			};
			return JsonConvert.DeserializeObject<ViewPaymentAttemptResponse>(responseContent, jsonSerializerSetting);
		}

		/// <summary>
		/// PUT with a null body on the account route; the account id is the only input sent.
		/// </summary>
		public virtual GenericResponse CreditWalletToZero(string accountId)
		{
			string str = "gw-payment-web/accounts/{accountId}/credit-wallet-to-zero";
			Dictionary<string, object> dictionaries = new Dictionary<string, object>()
			{
				{ "accountId", accountId }
			};
			str = base.ReplaceUrlParameters(str, dictionaries);
			HttpResponseMessage httpResponseMessage = base.SendRequest(str, HttpMethod.Put, null, null, true);
			if (!httpResponseMessage.IsSuccessStatusCode)
			{
				base.HandleError(httpResponseMessage);
			}
			string responseContent = httpResponseMessage.Content.ReadAsStringAsync().Result;
			JsonSerializerSettings jsonSerializerSetting = new JsonSerializerSettings()
			{
				DefaultValueHandling = DefaultValueHandling.Ignore,
				NullValueHandling = NullValueHandling.Ignore
			};
			return JsonConvert.DeserializeObject<GenericResponse>(responseContent, jsonSerializerSetting);
		}

		/// <summary>
		/// Takes no account id argument and has no path placeholder, so every filter, including any
		/// account selection, has to come from the request form.
		/// </summary>
		public virtual ViewPaymentAttemptsResponse GetPaymentsForAccountByPaymentTranslationType(SearchPaginatedPaymentsByPaymentTranslationTypeRequest requestForm)
		{
			string str = "gw-payment-web/payments/translation";
			// The whole request form is added to the fixed route; this is the only input the GET
			// sends.
			str = base.AppendToUrl(str, base.SerializeParameter(requestForm));
			HttpResponseMessage httpResponseMessage = base.SendRequest(str, HttpMethod.Get, null, null, true);
			if (!httpResponseMessage.IsSuccessStatusCode)
			{
				base.HandleError(httpResponseMessage);
			}
			string responseContent = httpResponseMessage.Content.ReadAsStringAsync().Result;
			JsonSerializerSettings jsonSerializerSetting = new JsonSerializerSettings()
			{
				DefaultValueHandling = DefaultValueHandling.Ignore,
				NullValueHandling = NullValueHandling.Ignore
			};
			return JsonConvert.DeserializeObject<ViewPaymentAttemptsResponse>(responseContent, jsonSerializerSetting);
		}
	}
}
