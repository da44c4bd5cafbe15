/*
 * Holds an entitlement's name and its size as a 64-bit value.
 */
namespace Garletor.ApiClientSdk.StudioBFF.ResponseModels
{
    public class Entitlement
    {
        public string Name { get; set; }
        public long Size { get; set; }
    }
}
