/*
 * Subscription outcome codes start at 1, so the default 0 matches no member.
 */
namespace Garletor.Desktop.Platform.Services;

public enum SubscriptionStatus
{
    Success = 1,
    DeniedMaxDeviceRegistrationReached = 2,
    DeniedMaxDeviceConcurrencyReached = 3,
    Fail = 4
}
