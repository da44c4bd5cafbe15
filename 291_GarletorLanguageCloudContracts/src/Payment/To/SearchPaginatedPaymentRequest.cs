/*
 * Collects payment search, subscription and view contracts. The search requests extend
 * SearchPaginatedRequest, so their JSON carries the inherited string "from" and "to" keys
 * alongside status and state. The translation-type variant also adds DateTime fromDate and toDate
 * as separate keys. The view responses wrap either a single attempt with its type or an untyped
 * list with a total count.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using Garletor.LanguageCloud.Contracts.Web.To;

namespace Garletor.LanguageCloud.Contracts.Payment.To
{
    public class SearchPaginatedPaymentsRequest : SearchPaginatedRequest
    {
        [JsonProperty("status")]
        public PaymentStatus Status { get; set; }

        [JsonProperty("state")]
        public PaymentState State { get; set; }

    }
    public class SearchPaginatedPaymentsByPaymentTranslationTypeRequest : SearchPaginatedPaymentsRequest
    {

        [JsonProperty("paymentTranslationType")]
        public PaymentTranslationType PaymentTranslationType { get; set; }

        /// <summary>
        /// These dates are distinct from the inherited string from/to, and both pairs are sent. An
        /// unset date goes out as DateTime.MinValue.
        /// </summary>
        [JsonProperty("fromDate")]
        public DateTime FromDate { get; set; }

        [JsonProperty("toDate")]
        public DateTime ToDate { get; set; }
    }

    public class SubscriptionPaymentRequest
    {
        [JsonProperty("subscriptionId")]
        public string SubscriptionId { get; set; }

        /// <summary>
        /// Untyped list; entries keep their raw JSON form on read.
        /// </summary>
        [JsonProperty("paymentTypes")]
        public IList PaymentTypes { get; set; }

        [JsonProperty("startDate")]
        public DateTime StartDate { get; set; }

        [JsonProperty("endDate")]
        public DateTime EndDate { get; set; }

        [JsonProperty("packageTemplateId")]
        public string PackageTemplateId { get; set; }

        [JsonProperty("oldPackageTemplateId")]
        public string OldPackageTemplateId { get; set; }

        [JsonProperty("newPackageTemplateId")]
        public string NewPackageTemplateId { get; set; }
    }
    public class ViewPaymentAttemptResponse
    {
        [JsonProperty("paymentAttempt")]
        public PaymentAttempt PaymentAttempt { get; set; }

        [JsonProperty("type")]
        public PaymentType Type { get; set; }

    }
    public class ViewPaymentAttemptsResponse
        {
            [JsonProperty("paymentAttempts")]
            public IList PaymentAttempts { get; set; }

            /// <summary>
            /// TotalCount comes from its own key and is not derived from PaymentAttempts.Count.
            /// </summary>
            [JsonProperty("totalCount")]
            public long TotalCount { get; set; }
        }

    public class ViewWalletResponse
    {
        [JsonProperty("wallet")]
        public Wallet Wallet { get; set; }
    }
}
