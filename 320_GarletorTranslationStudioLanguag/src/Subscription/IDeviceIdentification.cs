/*
 * Declares calls for reading machine, disk, network and user identifiers, and for building an
 * instance identifier and device description.
 */
namespace Garletor.TranslationStudio.LanguageCloud.Subscription
{
    public interface IDeviceIdentification
    {
        string GetStudioInstanceId();
        string GetDeviceDescription();
        string GetComputerSid();
        string GetHardDriveSerialNumber();
        string GetUUID();
        string GetWindowsUserSid();
        string GetMacAddress();
    }
}
