/*
 * Scans a list of applied resource statuses and returns false when a machine translation resource
 * failed with a message that mentions both "exceeded" and "resources". In every other case it
 * returns true, including for an empty list.
 */
using System.Collections.Generic;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.Enums;

namespace Garletor.BestMatchService.TranslationProvider.Helpers
{
    public static class AppliedResourceStatusChecker
    {
        private const string STATUS_MESSAGE_EXCEEDED = "exceeded";
        private const string STATUS_MESSAGE_RESOURCES = "resources";

        public static bool WasMTResourceAppliedSuccessfully(IList<AppliedResourcesStatus> appliedResourceStatuses)
        {
            foreach (var appliedResourceStatus in appliedResourceStatuses)
            {
                // All four conditions must hold. An Mt error whose message lacks either word does
                // not fail the check, and neither does an error from any other resource type.
                // Contains is case-sensitive here, so "Exceeded" would not match.
                if ((appliedResourceStatus.ResourceType == ResourceType.Mt)
                    && (appliedResourceStatus.Status == Status.Error)
                    && (appliedResourceStatus.StatusMessage.Contains(STATUS_MESSAGE_EXCEEDED))
                    && (appliedResourceStatus.StatusMessage.Contains(STATUS_MESSAGE_RESOURCES)))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
