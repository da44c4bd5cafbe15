/*
 * Holds fixed string labels for account actions: online and offline activation and deactivation,
 * plus plain activation and deactivation with no mode.
 */
namespace Garletor.Common.Licensing.Provider.Core.Helpers
{
    public class AccountActionsConstants
    {
        public const string OnlineActivation = "Online Activation";
        public const string OnlineDeactivation = "Online Deactivation";
        public const string OfflineActivation = "Offline Activation";
        public const string OfflineDeactivation = "Offline Deactivation";
        public const string Activation = "Activation";
        public const string Deactivation = "Deactivation";
    }
}
