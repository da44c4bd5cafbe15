/*
 * Models a payment attempt and its nested detail objects for JSON exchange. PaymentAttempt holds
 * the profile, project, amount, provider, status and timestamp. It nests PaymentDetails (counts,
 * plan, source and amount) and SubscriptionPaymentDetails (subscription id, period and parts).
 * Amounts and timestamps are longs, so absent keys read as 0.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;

namespace Garletor.LanguageCloud.Contracts.Payment
{
   public class PaymentAttempt
    {
        [JsonProperty("profileId")]
        public string ProfileId { get; set; }

        [JsonProperty("amount")]
        public long Amount { get; set; }

        [JsonProperty("provider")]
        public PaymentProviderEnum Provider { get; set; }

        [JsonProperty("response")]
        public string Response { get; set; }

        [JsonProperty("status")]
        public PaymentStatus Status { get; set; }

        [JsonProperty("paymentTimestamp")]
        public long PaymentTimestamp { get; set; }

        [JsonProperty("projectId")]
        public string ProjectId { get; set; }

        [JsonProperty("gatewayInterestAmount")]
        public long GatewayInterestAmount { get; set; }

        [JsonProperty("paymentFlowTemplate")]
        public PaymentFlowTemplate PaymentFlowTemplate { get; set; }

        [JsonProperty("paymentDetails")]
        public PaymentDetails PaymentDetails { get; set; }

        [JsonProperty("paymentTranslationType")]
        public PaymentTranslationType PaymentTranslationType { get; set; }

        [JsonProperty("salesUserId")]
        public string SalesUserId { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("subscriptionPaymentDetails")]
        public SubscriptionPaymentDetails SubscriptionPaymentDetails { get; set; }

        /// <summary>
        /// This is a plain string id; an omitted key leaves it null.
        /// </summary>
        [JsonProperty("debitPaymentAttemptId")]
        public string DebitPaymentAttemptId { get; set; }
    }

    public class PaymentDetails
    {
        /// <summary>
        /// A missing date key leaves DateTime.MinValue. Newtonsoft writes dates as ISO 8601 strings
        /// by default.
        /// </summary>
        [JsonProperty("startDate")]
        public DateTime StartDate { get; set; }

        [JsonProperty("endDate")]
        public DateTime EndDate { get; set; }

        /// <summary>
        /// Word, character and byte counts are separate longs, each 0 when absent.
        /// </summary>
        [JsonProperty("wordCount")]
        public long WordCount { get; set; }

        [JsonProperty("charCount")]
        public long CharCount { get; set; }

        [JsonProperty("byteCount")]
        public long ByteCount { get; set; }

        [JsonProperty("paymentPlanId")]
        public string PaymentPlanId { get; set; }

        /// <summary>
        /// Embeds a full PaymentSource object, including its card fields, inside the details.
        /// </summary>
        [JsonProperty("paymentSource")]
        public Account.PaymentSource PaymentSource { get; set; }

        [JsonProperty("amount")]
        public long Amount { get; set; }
    }

    public class SubscriptionPaymentDetails
    {
        [JsonProperty("subscriptionId")]
        public string SubscriptionId { get; set; }

        [JsonProperty("startDate")]
        public DateTime StartDate { get; set; }

        [JsonProperty("endDate")]
        public DateTime EndDate { get; set; }

        /// <summary>
        /// Parts is a non-generic list, so its entries deserialize as JObjects or plain values.
        /// </summary>
        [JsonProperty("parts")]
        public IList Parts { get; set; }
    }
}
