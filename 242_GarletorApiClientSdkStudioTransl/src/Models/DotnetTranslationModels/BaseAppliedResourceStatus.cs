/*
 * Holds the status fields shared by resource reports: the resource id, a TranslationResourceStatus
 * with a message, and a sequence of error Details.
 */
using Garletor.ApiClientSdk.Core.Models;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetTranslationModels
{
    public class BaseAppliedResourceStatus
    {
        public string ResourceId { get; set; }

        public TranslationResourceStatus Status { get; set; }

        public string StatusMessage { get; set; }

        /// <summary>
        /// Errors has no initializer, so it stays null unless the caller or deserializer sets it.
        /// </summary>
        public IEnumerable<Details> Errors { get; set; }
    }
}
