/*
 * Serializes or deserializes one whole object of the given type as XML.
 */
namespace Garletor.Common.Licensing.NetworkLicenseServer
{
    internal interface IXmlManipulator
    {
        T Deserialize<T>();
        void Serialize<T>(T objectToSerialize);
    }
}
