/*
 * Holds tracking event names that are attached to handled exceptions before they are reported to
 * telemetry. The provider uses the two read names.
 */
namespace Garletor.Common.Licensing.NetworkLicenseServer.Constants
{
    internal static class ServerActions
    {
        public const string ReadActivations = "Server read activations";
        public const string ReadFeatures = "Server read features";
        public const string LoadLicenses = "Server load licenses";
        public const string Activation = "Server activation";
        public const string Deactivation = "Server deactivation";
    }
}
